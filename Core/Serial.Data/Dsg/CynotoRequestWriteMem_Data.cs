namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Twelve bytes, all of them taken by the extended request header.
	/// </summary>
	[Serializable]
	public class CynotoRequestWriteMem_Data : StructWrapper
	{
		public const int SizeBits = 96;
		public const int SizeBytes = 12;
		protected sealed override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly CynotoHeaderReqExtended _header;
		/// <summary>
		/// The header for this packet
		/// </summary>
		public CynotoHeaderReqExtended header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestWriteMem_Data::header()' is null.");
		}
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoRequestWriteMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The extended header starts at the packet start and fills the whole twelve bytes.
			_header = new CynotoHeaderReqExtended(underlying, bitIdx);
		}
		/// <summary />
		public CynotoRequestWriteMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
