/*
 * Maps a 192-byte region of a buffer as three arrays, rssi, status and time_stamp. Each
 * ArrayWrapper is given the same underlying memory and its own starting bit offset from bitIdx.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class DongleRadioPktHeader_BB : StructWrapper
    {
        public new const int SizeBits = 1536;
        public new const int SizeBytes = 192;

        public ArrayWrapper<uint> rssi { get; }

        public ArrayWrapper<uint> status { get; }

        public ArrayWrapper<uint> time_stamp { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public DongleRadioPktHeader_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            rssi = new ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, 8);
            status = new ArrayWrapper<uint>(bitIdx + 256, underlying, 8);
            // The offsets match 32 entries at the width given as the last argument. The two 8-bit
            // arrays take 256 bits each, and the 32-bit time_stamp takes 1024 bits starting at
            // 512, so the region ends at 1536, which is SizeBits.
            time_stamp = new ArrayWrapper<uint>(bitIdx + 512, underlying, 32);
        }

        public DongleRadioPktHeader_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
