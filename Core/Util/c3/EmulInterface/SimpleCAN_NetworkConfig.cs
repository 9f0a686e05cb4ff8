/*
 * Maps a 72-byte network configuration record onto a byte buffer. A 16-entry uint array of node
 * hashes fills bytes 0–63, followed by two ushort and two byte settings. Scalar properties read
 * and write Underlying at byte offsets from BytePtr, while the array is positioned by a bit offset
 * from bitIdx.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SimpleCAN_NetworkConfig : StructWrapper
	{
		/// <summary>
		/// 576 bits is SizeBytes times 8; the last property ends at byte 69, so no property reads
		/// or writes bytes 70 and 71.
		/// </summary>
		public const int SizeBits = 576;
		public const int SizeBytes = 72;
		
		
		#region Fields
		private readonly ArrayWrapper<uint> node_hashes_;
		public ArrayWrapper<uint> node_hashes
		{
			get => (ArrayWrapper<uint>) node_hashes_;
		}
		public ushort baudrate_kbits
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 64);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 64, value);
		}
		public ushort timeout_ms
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 66);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 66, value);
		}
		public byte cycle_time_ms
		{
			get => Underlying.Span[BytePtr + 68];
			set => Underlying.Span[BytePtr + 68] = value;
		}
		public byte cycles_between_sync
		{
			get => Underlying.Span[BytePtr + 69];
			set => Underlying.Span[BytePtr + 69] = value;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SimpleCAN_NetworkConfig(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
			// Bit offset 0 with 16 uint entries covers 512 bits, i.e. bytes 0–63, which is why
			// baudrate_kbits starts at byte 64.
			node_hashes_ = new ArrayWrapper<uint>(bitIdx + 0, underlying, new[] { 16 });
		}
		
		/// <summary>
		/// Wraps a fresh zero-filled buffer of exactly SizeBytes at offset 0, so every field reads
		/// as zero until it is set.
		/// </summary>
		public SimpleCAN_NetworkConfig():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
