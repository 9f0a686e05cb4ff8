/*
 * Holds the six PrgConfigs fields as separate arrays in a 512-byte region. Each ArrayWrapper is
 * built over the same memory at its own bit offset from bitIdx.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class PrgConfigs_BB : StructWrapper
    {
        public new const int SizeBits = 4096;
        public new const int SizeBytes = 512;

        public ArrayWrapper<uint> cpu1_idx { get; }

        public ArrayWrapper<uint> cpu1_len { get; }

        public ArrayWrapper<uint> cpu1_crc { get; }

        public ArrayWrapper<uint> cpu2_idx { get; }

        public ArrayWrapper<uint> cpu2_len { get; }

        public ArrayWrapper<uint> cpu2_crc { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public PrgConfigs_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            cpu1_idx = new ArrayWrapper<uint>(bitIdx + 0 * 16, underlying, 16);
            cpu1_len = new ArrayWrapper<uint>(bitIdx + 512, underlying, 16);
            cpu1_crc = new ArrayWrapper<uint>(bitIdx + 1024, underlying, 32);
            cpu2_idx = new ArrayWrapper<uint>(bitIdx + 2048, underlying, 16);
            cpu2_len = new ArrayWrapper<uint>(bitIdx + 2560, underlying, 16);
            // The offsets match 32 entries per field, with 16-bit fields taking 512 bits and
            // 32-bit crc fields 1024. That gives starts at 0, 512, 1024, 2048, 2560 and 3072 and
            // an end at 4096, which is 32 times the 128 bits of PrgConfigs.
            cpu2_crc = new ArrayWrapper<uint>(bitIdx + 3072, underlying, 32);
        }

        public PrgConfigs_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
