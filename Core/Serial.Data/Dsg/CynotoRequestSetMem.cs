namespace Serial.Data.Dsg
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Serial.Data.Structs;
	using Util;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to write to a block of memory, but writing the same value to the entire block.
	/// Size in bits: <c>104</c>, Size in bytes: <c>13</c>
	/// </summary>
	[Serializable]
	public class CynotoRequestSetMem : CynotoReqBase
	{
		/// <summary>
		/// Request and answer share ID 24; SetMem fills memory with one value rather than copying a
		/// block.
		/// </summary>
		public const string NAME = "SetMem";
		public const ushort ID = 24;
		
		public CynotoRequestSetMem() : base()
		{
			// Length becomes 13: a four-byte header, addr, length and one value byte.
			Data.header.length = (byte)Data.Size;
			// The plain request header is used here, unlike the extended one on WriteMem.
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
		public override CynotoHeader Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSetMem::Header()' is null.");
		}

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoRequestSetMem_Data _data = new CynotoRequestSetMem_Data();
		/// <summary>
		/// A null value throws, so Header can always be read through Data.
		/// </summary>
		public CynotoRequestSetMem_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSetMem_Data Serial.Data.Dsg.CynotoRequestSetMem::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSetMem_Data Serial.Data.Dsg.CynotoRequestSetMem::Data()' to null.");
		}
		/// <summary>
		/// Base serialisation goes through this view of Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
