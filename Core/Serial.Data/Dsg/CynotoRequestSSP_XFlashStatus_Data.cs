namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Four bytes in all: the request carries only the header and has no payload.
	/// </summary>
	[Serializable]
	public class CynotoRequestSSP_XFlashStatus_Data : StructWrapper
	{
		public const int SizeBits = 32;
		public const int SizeBytes = 4;
		protected sealed override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly CynotoHeader _header;
		/// <summary>
		/// The header for this packet
		/// </summary>
		public CynotoHeader header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_XFlashStatus_Data::header()' is null.");
		}
		
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoRequestSSP_XFlashStatus_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The header sits at the same bit index as the wrapper, so it takes up all four bytes.
			_header = new CynotoHeader(underlying, bitIdx);
		}
		/// <summary />
		public CynotoRequestSSP_XFlashStatus_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
