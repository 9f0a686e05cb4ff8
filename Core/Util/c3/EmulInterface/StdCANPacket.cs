/*
 * Maps an 8-byte packet record onto a byte buffer: two ushorts at bytes 0–3, an info byte at byte
 * 4 and a 3-byte crc array at bytes 5–7. Scalar fields are addressed by byte offset from BytePtr,
 * and the array by bit offset from bitIdx.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class StdCANPacket : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		
		
		#region Fields
		private readonly ArrayWrapper<byte> crc_;
		public ushort memory1
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public ushort memory2
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 2, value);
		}
		public byte info
		{
			get => Underlying.Span[BytePtr + 4];
			set => Underlying.Span[BytePtr + 4] = value;
		}
		public ArrayWrapper<byte> crc
		{
			get => (ArrayWrapper<byte>) crc_;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public StdCANPacket(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
			// 40 bits is byte 5; the three crc bytes end at byte 7, so the array does not overlap
			// info or the two ushorts.
			crc_ = new ArrayWrapper<byte>(bitIdx + 40, underlying, new[] { 3 });
		}
		
		public StdCANPacket():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
