namespace Serial.Data.Dsg
{
	using System;
	using Serial.Data.Structs;
	using Util;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to response to CynotoRequestWriteSettings.
	/// Size in bits: <c>32</c>, Size in bytes: <c>4</c>
	/// </summary>
	[Serializable]
	public class CynotoAnswerWriteSettings : CynotoAnsBase
	{
		/// <summary>
		/// The answer ID is 52 while the request uses 53; keep the pair in step.
		/// </summary>
		public const string NAME = "WriteSettings";
		public const ushort ID = 52;
		
		
		/// <summary>
		/// The constructor fills in the header fields so a new answer is valid as soon as it is
		/// built.
		/// </summary>
		public CynotoAnswerWriteSettings() : base()
		{
			// Length is 4, because the answer has only its header.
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
		private CynotoAnswerWriteSettings_Data _data = new CynotoAnswerWriteSettings_Data();
		/// <summary>
		/// Null throws on set, so Header never reads from a missing object.
		/// </summary>
		public CynotoAnswerWriteSettings_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerWriteSettings_Data Serial.Data.Dsg.CynotoAnswerWriteSettings::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerWriteSettings_Data Serial.Data.Dsg.CynotoAnswerWriteSettings::Data()' to null.");
		}

		/// <summary>
		/// The header for this packet.
		/// </summary>
		public override CynotoHeader Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerWriteSettings::Header()' is null.");
		}
		/// <summary>
		/// This keeps base serialisation tied to the current Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
