namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Fixed 8-byte answer layout whose extended answer header starts at the wrapper's own bit
	/// index, so header fields and any later fields share one buffer.
	/// </summary>
	[Serializable]
	public class CynotoAnswerSSP_XFlashRead_Data : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		protected sealed override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly CynotoHeaderAnsExtended _header;
		/// <summary>
		/// The header for this packet
		/// </summary>
		public CynotoHeaderAnsExtended header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderAnsExtended Serial.Data.Dsg.CynotoAnswerSSP_XFlashRead_Data::header()' is null.");
		}
		
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoAnswerSSP_XFlashRead_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The header is built on the same buffer and bit index, so writes through it land in
			// this packet's bytes, not in a copy.
			_header = new CynotoHeaderAnsExtended(underlying, bitIdx);
		}
		/// <summary />
		public CynotoAnswerSSP_XFlashRead_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
