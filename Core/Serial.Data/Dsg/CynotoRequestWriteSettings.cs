namespace Serial.Data.Dsg
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Serial.Data.Structs;
	using Util;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to request the writing of configuration data to the unit specified in the header.
	/// Size in bits: <c>168</c>, Size in bytes: <c>21</c>
	/// </summary>
	[Serializable]
	public class CynotoRequestWriteSettings : CynotoReqBaseExt
	{
		/// <summary>
		/// The request ID is 53 and its answer is 52; the target unit goes in the extended header.
		/// </summary>
		public const string NAME = "WriteSettings";
		public const ushort ID = 53;
		
		public CynotoRequestWriteSettings() : base()
		{
			// Length becomes 21, the data size, which fits in a byte.
			Data.header.length = (byte)Data.Size;
			// The command is set after the length, both in the extended header of the shared
			// buffer.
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
		/// The header for this packet.
		/// </summary>
		public override CynotoHeaderReqExtended Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestWriteSettings::Header()' is null.");
		}

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoRequestWriteSettings_Data _data = new CynotoRequestWriteSettings_Data();
		/// <summary>
		/// Null is refused; Header reads through whichever Data is current.
		/// </summary>
		public CynotoRequestWriteSettings_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestWriteSettings_Data Serial.Data.Dsg.CynotoRequestWriteSettings::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestWriteSettings_Data Serial.Data.Dsg.CynotoRequestWriteSettings::Data()' to null.");
		}
		/// <summary>
		/// The base class serialises through this, so it must return Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
