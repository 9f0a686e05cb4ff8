/*
 * Exposes a 64-byte region as one array of SerialNumber entries, built over the same underlying
 * memory and starting at bitIdx.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class IdCollection : StructWrapper
    {
        public new const int SizeBits = 512;
        public new const int SizeBytes = 64;

        public ArrayWrapper<SerialNumber> ids { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public IdCollection(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // 0 * 16 is zero, so ids begins exactly at bitIdx and is the only field in the region.
            ids = new ArrayWrapper<SerialNumber>(bitIdx + 0 * 16, underlying, 16);
        }

        public IdCollection() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
