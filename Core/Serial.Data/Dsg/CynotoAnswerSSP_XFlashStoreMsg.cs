namespace Serial.Data.Dsg
{
	using System;
	using Serial.Data.Structs;
	using Util;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to respond to a SSP_XFlashStoreMsg.
	/// Size in bits: <c>56</c>, Size in bytes: <c>7</c>
	/// </summary>
	[Serializable]
	public class CynotoAnswerSSP_XFlashStoreMsg : CynotoAnsBase
	{
		/// <summary>
		/// The answer ID is 0x2018 while the request uses 0x2019; keep both in step if either
		/// changes.
		/// </summary>
		public const string NAME = "SSP_XFlashStoreMsg";
		public const ushort ID = 0x2018;
		
		
		public CynotoAnswerSSP_XFlashStoreMsg() : base()
		{
			// Length becomes 7, which covers the header, num_stored and space_left.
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
		private CynotoAnswerSSP_XFlashStoreMsg_Data _data = new CynotoAnswerSSP_XFlashStoreMsg_Data();
		/// <summary>
		/// Replacing Data also changes which buffer Header reads from.
		/// </summary>
		public CynotoAnswerSSP_XFlashStoreMsg_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSSP_XFlashStoreMsg_Data Serial.Data.Dsg.CynotoAnswerSSP_XFlashStoreMsg::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSSP_XFlashStoreMsg_Data Serial.Data.Dsg.CynotoAnswerSSP_XFlashStoreMsg::Data()' to null.");
		}

		/// <summary>
		/// The header for this packet.
		/// </summary>
		public override CynotoHeader Header
		{
			// Header is the plain answer header, even though the request used an extended one.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_XFlashStoreMsg::Header()' is null.");
		}
		/// <summary>
		/// Must return Data so the bytes that get sent match the fields that were set.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
