/*
 * Maps a 16-byte record as two identical 8-byte groups, each holding a ushort idx, a ushort len
 * and a uint crc. The cpu1 group fills bytes 0 to 7 and the cpu2 group bytes 8 to 15, so each crc
 * sits at a multiple of 4 from BytePtr.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class PrgConfigs : StructWrapper
    {
        public new const int SizeBits = 128;
        public new const int SizeBytes = 16;

        public ushort cpu1_idx
        {
            get => Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set<ushort>(BytePtr + 0, value);
        }

        public ushort cpu1_len
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        /// <summary>
        /// crc starts at byte 4 because idx and len take two bytes each.
        /// </summary>
        public uint cpu1_crc
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        /// <summary>
        /// The cpu2 fields repeat the cpu1 layout shifted by 8 bytes.
        /// </summary>
        public ushort cpu2_idx
        {
            get => Underlying.Get<ushort>(BytePtr + 8);
            set => Underlying.Set<ushort>(BytePtr + 8, value);
        }

        public ushort cpu2_len
        {
            get => Underlying.Get<ushort>(BytePtr + 10);
            set => Underlying.Set<ushort>(BytePtr + 10, value);
        }

        public uint cpu2_crc
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }

        protected override int SizeBytesLocal => SizeBytes;

        public PrgConfigs(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public PrgConfigs() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
