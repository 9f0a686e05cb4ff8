namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Eight bytes: a four-byte header at offsets 0 to 3, then the status word at offsets 4 to 7.
	/// </summary>
	[Serializable]
	public class CynotoAnswerSSP_XFlashStatus_Data : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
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
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_XFlashStatus_Data::header()' is null.");
		}
		
		/// <summary>
		/// Binary Anatomy:<br />
		/// &lt;------------------------------- byte: x+4 -------------------------------&gt; &lt;-------------------------------- byte: x+5 --------------------------------&gt; &lt;-------------------------------- byte: x+6 --------------------------------&gt; &lt;-------------------------------- byte: x+7 --------------------------------&gt;<br />
		/// ################################################################################ ################################################################################ ################################################################################ ################################################################################<br />
		/// xxxxxxxx xxxxxxxx xxxxxxxx xxxxxxxx<br />
		/// </summary>
		public uint status
		{
			// Offset 4 is a byte offset from BytePtr, just past the header; the uint covers bytes
			// 4 to 7, which ends exactly at SizeBytes.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => Underlying.Get<uint>(BytePtr + 4);
			// Writing here changes the shared buffer at once, and no header field is touched.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => Underlying.Set<uint>(BytePtr + 4, value);
		}
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoAnswerSSP_XFlashStatus_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// Header and status share one buffer, and the header takes bytes 0 to 3 from the given
			// bit index.
			_header = new CynotoHeader(underlying, bitIdx);
		}
		/// <summary />
		public CynotoAnswerSSP_XFlashStatus_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
