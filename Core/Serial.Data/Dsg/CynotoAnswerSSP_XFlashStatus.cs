namespace Serial.Data.Dsg
{
	using System;
	using Serial.Data.Structs;
	using Util;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to respond to a SSP_XFlashStatus.
	/// Size in bits: <c>64</c>, Size in bytes: <c>8</c>
	/// </summary>
	[Serializable]
	public class CynotoAnswerSSP_XFlashStatus : CynotoAnsBase
	{
		/// <summary>
		/// Same name and ID 0x2004 as the status request; the answer class is what tells them
		/// apart.
		/// </summary>
		public const string NAME = "SSP_XFlashStatus";
		public const ushort ID = 0x2004;
		
		
		public CynotoAnswerSSP_XFlashStatus() : base()
		{
			// Length becomes 8, the data size, so a received header can be checked against it.
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}

		/// <summary>
		/// Name of this packet type.
		/// </summary>
		public override string Name
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => NAME;
		}

		/// <summary>
		/// The ID of this packet type.
		/// </summary>
		public override ushort Id => ID;

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoAnswerSSP_XFlashStatus_Data _data = new CynotoAnswerSSP_XFlashStatus_Data();
		/// <summary>
		/// Null is rejected on set, so Data and Header never come back null.
		/// </summary>
		public CynotoAnswerSSP_XFlashStatus_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSSP_XFlashStatus_Data Serial.Data.Dsg.CynotoAnswerSSP_XFlashStatus::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSSP_XFlashStatus_Data Serial.Data.Dsg.CynotoAnswerSSP_XFlashStatus::Data()' to null.");
		}

		/// <summary>
		/// The header for this packet.
		/// </summary>
		public override CynotoHeader Header
		{
			// The header comes from the current Data, so it follows any replacement of Data.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_XFlashStatus::Header()' is null.");
		}
		/// <summary>
		/// The base class serialises through this view, which must stay in step with Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
