namespace Serial.Data.Dsg
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Serial.Data.Structs;
	using Util;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// This request packet writes a block of data to a block of memory, starting at a specified address.
	/// Size in bits: <c>96</c>, Size in bytes: <c>12</c>
	/// </summary>
	[Serializable]
	public class CynotoRequestWriteMem : CynotoReqBaseExt
	{
		/// <summary>
		/// The request ID is 19 and its answer is 18, so a reply is not matched by equal IDs.
		/// </summary>
		public const string NAME = "WriteMem";
		public const ushort ID = 19;
		
		public CynotoRequestWriteMem() : base()
		{
			// Length is 12, which is the size of the fixed part only; no data payload field is
			// defined in this layout.
			Data.header.length = (byte)Data.Size;
			// The command goes into the extended request header.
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
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestWriteMem::Header()' is null.");
		}

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoRequestWriteMem_Data _data = new CynotoRequestWriteMem_Data();
		/// <summary>
		/// Null is refused on set, and replacing Data also moves Header.
		/// </summary>
		public CynotoRequestWriteMem_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestWriteMem_Data Serial.Data.Dsg.CynotoRequestWriteMem::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestWriteMem_Data Serial.Data.Dsg.CynotoRequestWriteMem::Data()' to null.");
		}
		/// <summary>
		/// The base class serialises through this, so it must return Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
