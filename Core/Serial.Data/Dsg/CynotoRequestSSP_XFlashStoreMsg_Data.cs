namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Fourteen bytes: the extended request header fills offsets 0 to 11, and flags sits at 12 and
	/// 13.
	/// </summary>
	[Serializable]
	public class CynotoRequestSSP_XFlashStoreMsg_Data : StructWrapper
	{
		public const int SizeBits = 112;
		public const int SizeBytes = 14;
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
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestSSP_XFlashStoreMsg_Data::header()' is null.");
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;------------------------------- byte: x+12 -------------------------------&gt; &lt;-------------------------------- byte: x+13 -------------------------------&gt;<br />
		/// ################################################################################ ################################################################################<br />
		/// xxxxxxxx xxxxxxxx                                                                                                                                              <br />
		/// </summary>
		public ushort flags
		{
			// Byte offset 12 from BytePtr is the first byte after the extended header; the ushort
			// ends at byte 13, the last byte.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Get<ushort>(BytePtr + 12);
			// The value is stored straight into the shared buffer at offsets 12 and 13.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => Underlying.Set<ushort>(BytePtr + 12, value);
		}
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoRequestSSP_XFlashStoreMsg_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The extended header must begin at the packet start so that flags lines up at offset
			// 12.
			_header = new CynotoHeaderReqExtended(underlying, bitIdx);
		}
		/// <summary />
		public CynotoRequestSSP_XFlashStoreMsg_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
