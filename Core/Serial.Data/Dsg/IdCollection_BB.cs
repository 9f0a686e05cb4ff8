/*
 * Views a 2048-byte region as a single uint array, using the four-argument ArrayWrapper
 * constructor.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class IdCollection_BB : StructWrapper
    {
        public new const int SizeBits = 16384;
        public new const int SizeBytes = 2048;

        public ArrayWrapper<uint> ids { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public IdCollection_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The offset expression evaluates to zero, and 16384 bits is 32 times the 512 bits of
            // IdCollection.
            ids = new ArrayWrapper<uint>(bitIdx + 0 * 16 * 32, underlying, 16, 32);
        }

        public IdCollection_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
