/*
 * Splits a 160-byte region into index, length and b arrays, in that order, over the same
 * underlying memory.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class FillBufferByteData_BB : StructWrapper
    {
        public new const int SizeBits = 1280;
        public new const int SizeBytes = 160;

        public ArrayWrapper<uint> index { get; }

        public ArrayWrapper<uint> length { get; }

        public ArrayWrapper<uint> b { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public FillBufferByteData_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            index = new ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, 16);
            length = new ArrayWrapper<uint>(bitIdx + 512, underlying, 16);
            // 32 entries of 16 bits span 512 bits, so length starts at 512 and b at 1024. With 32
            // entries of 8 bits, b ends at 1280, which is SizeBits and 32 times the 40 bits of
            // FillBufferByteData.
            b = new ArrayWrapper<uint>(bitIdx + 1024, underlying, 8);
        }

        public FillBufferByteData_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
