/*
 * Wraps fixed-size radio buffers as unions. Each class passes the same underlying memory and the
 * same bit offset to a structured member and to two array views. Because they share that memory
 * and offset, all three views describe the same bytes. The parameterless constructors allocate a
 * new zero-filled array of SizeBytes and start at bit 0.
 */
using System;
using System.Buffers;

using Serial.Dalsavel.Gen;
namespace Serial.Dalsavel.Gen
{
    public class RadioRxTotalBufferUnion_BB : Util.StructWrapper
    {
        /// <summary>
        /// 15 * 4096 bits is 61440 bits, so SizeBytes is 7680.
        /// </summary>
        public const int SizeBits = 15 * 4096;
        public const int SizeBytes = SizeBits / 8;

        /// <summary>
        /// Reports this class's byte size to the StructWrapper base.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        public RadioRxTotalBuffer_BB b { get; }
        public Util.ArrayWrapper<uint> u8 { get; }
        public Util.ArrayWrapper<uint> u32 { get; }

        public RadioRxTotalBufferUnion_BB(
            Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // bitIdx + 0 * 8 puts every member at byte offset 0, which is what makes them overlap.
            this.b = new RadioRxTotalBuffer_BB(underlying, bitIdx + 0 * 8);
            // One word per packed bit: 240 bytes of 8 bits, or 60 words of 32 bits.
            this.u8 = new Util.ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, new[] { 240, 8 });
            this.u32 = new Util.ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, new[] { 60, 32 });
        }

        public RadioRxTotalBufferUnion_BB()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
    public class RadioTxTotalBufferUnion : Util.StructWrapper
    {
        /// <summary>
        /// 480 * 4 bits is 1920 bits, or 240 bytes: 240 one-byte elements in u8, or 60 four-byte
        /// elements in u32.
        /// </summary>
        public const int SizeBits = 480 * 4;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => SizeBytes;

        public RadioTxTotalBuffer b { get; }
        public Util.ArrayWrapper<byte> u8 { get; }
        public Util.ArrayWrapper<uint> u32 { get; }

        public RadioTxTotalBufferUnion(
            Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            this.b = new RadioTxTotalBuffer(underlying, bitIdx + 0 * 8);
            this.u8 = new Util.ArrayWrapper<byte>(bitIdx + 0 * 8, underlying, new[] { 240 });
            this.u32 = new Util.ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, new[] { 60 });
        }

        public RadioTxTotalBufferUnion()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
    public class RadioTxTotalBufferUnion_BB : Util.StructWrapper
    {
        /// <summary>
        /// This has the same 7680-byte size as the receive variant, and u8 and u32 get the same
        /// shape arrays.
        /// </summary>
        public const int SizeBits = 15 * 4096;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => SizeBytes;

        public RadioTxTotalBuffer_BB b { get; }
        public Util.ArrayWrapper<uint> u8 { get; }
        public Util.ArrayWrapper<uint> u32 { get; }

        public RadioTxTotalBufferUnion_BB(
            Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            this.b = new RadioTxTotalBuffer_BB(underlying, bitIdx + 0 * 8);
            this.u8 = new Util.ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, new[] { 240, 8 });
            this.u32 = new Util.ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, new[] { 60, 32 });
        }

        public RadioTxTotalBufferUnion_BB()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
}
