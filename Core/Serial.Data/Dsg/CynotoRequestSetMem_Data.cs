namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Thirteen bytes: header at 0 to 3, addr at 4 to 7, length at 8 to 11, value at 12.
	/// </summary>
	[Serializable]
	public class CynotoRequestSetMem_Data : StructWrapper
	{
		public const int SizeBits = 104;
		public const int SizeBytes = 13;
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
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSetMem_Data::header()' is null.");
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;------------------------------- byte: x+4 -------------------------------&gt; &lt;-------------------------------- byte: x+5 -------------------------------&gt; &lt;-------------------------------- byte: x+6 -------------------------------&gt; &lt;-------------------------------- byte: x+7 -------------------------------&gt;<br />
		/// ################################################################################ ################################################################################ ################################################################################ ################################################################################<br />
		/// xxxxxxxx xxxxxxxx xxxxxxxx xxxxxxxx<br />
		/// </summary>
		public uint addr
		{
			// addr takes bytes 4 to 7, straight after the header, and is read as one uint.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Get<uint>(BytePtr + 4);
			// Setting addr leaves length and value alone because their byte ranges do not overlap.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => Underlying.Set<uint>(BytePtr + 4, value);
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;------------------------------- byte: x+8 -------------------------------&gt; &lt;-------------------------------- byte: x+9 -------------------------------&gt; &lt;-------------------------------- byte: x+10 ------------------------------&gt; &lt;-------------------------------- byte: x+11 ------------------------------&gt;<br />
		/// ################################################################################ ################################################################################ ################################################################################ ################################################################################<br />
		/// xxxxxxxx xxxxxxxx xxxxxxxx xxxxxxxx<br />
		/// </summary>
		public uint length
		{
			// This is the fill length at bytes 8 to 11; it is a separate field from header.length,
			// which holds the packet size of 13.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Get<uint>(BytePtr + 8);
			// Any uint can be written; nothing here checks it against addr, so for example addr
			// 0xFFFFFFF0 with length 0x20 passes through unchanged.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => Underlying.Set<uint>(BytePtr + 8, value);
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;-------------------------------- byte: x+12 -------------------------------&gt;<br />
		/// ################################################################################<br />
		/// xxxxxxxX<br />
		/// </summary>
		public byte value
		{
			// One fill byte at offset 12, the last byte of the packet; every byte in the range is
			// set to this value.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Span[BytePtr + 12];
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set
			{
				// Only byte 12 is written, so a fill pattern wider than one byte cannot be
				// expressed.
				Underlying.Span[BytePtr + 12] = value;
			}
		}
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoRequestSetMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The header starts at the same bit index and covers bytes 0 to 3, ahead of addr.
			_header = new CynotoHeader(underlying, bitIdx);
		}
		/// <summary />
		public CynotoRequestSetMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
