/*
 * Views a 128-byte region as one uint array, serialNr, beginning at bitIdx.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class InfoIndex1_BB : StructWrapper
    {
        public new const int SizeBits = 1024;
        public new const int SizeBytes = 128;

        public ArrayWrapper<uint> serialNr { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public InfoIndex1_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // 0 * 32 is zero, and the 1024 bits fit 32 entries of 32 bits, which is 32 times the
            // size of InfoIndex1.
            serialNr = new ArrayWrapper<uint>(bitIdx + 0 * 32, underlying, 32);
        }

        public InfoIndex1_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
