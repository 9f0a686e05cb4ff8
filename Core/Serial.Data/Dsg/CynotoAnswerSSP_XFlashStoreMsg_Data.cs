namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Seven bytes: a four-byte header, one count byte at offset 4, then a two-byte space value at
	/// 5 and 6.
	/// </summary>
	[Serializable]
	public class CynotoAnswerSSP_XFlashStoreMsg_Data : StructWrapper
	{
		public const int SizeBits = 56;
		public const int SizeBytes = 7;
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
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_XFlashStoreMsg_Data::header()' is null.");
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;-------------------------------- byte: x+4 --------------------------------&gt;<br />
		/// ################################################################################<br />
		/// xxxxxxxX<br />
		/// </summary>
		public byte num_stored
		{
			// A single byte at offset 4, so the stored count is limited to 0 to 255.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Span[BytePtr + 4];
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set
			{
				// Writes only byte 4 and leaves space_left at offsets 5 and 6 alone.
				Underlying.Span[BytePtr + 4] = value;
			}
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;------------------------------- byte: x+5 --------------------------------&gt; &lt;-------------------------------- byte: x+6 -------------------------------&gt;<br />
		/// ################################################################################ ################################################################################<br />
		/// xxxxxxxx xxxxxxxx                                                                                                                                              <br />
		/// </summary>
		public ushort space_left
		{
			// Offset 5 is odd, so this ushort is unaligned; it uses bytes 5 and 6, the last two of
			// the packet.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Get<ushort>(BytePtr + 5);
			// A set here overwrites bytes 5 and 6 only.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => Underlying.Set<ushort>(BytePtr + 5, value);
		}
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoAnswerSSP_XFlashStoreMsg_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The header shares the buffer and covers bytes 0 to 3, ahead of the count.
			_header = new CynotoHeader(underlying, bitIdx);
		}
		/// <summary />
		public CynotoAnswerSSP_XFlashStoreMsg_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
