/*
 * Lays out the DongleSettings fields, in the same order, as separate arrays inside a 352-byte
 * region starting at bitIdx. Each ArrayWrapper gets the same underlying memory and its own bit
 * offset.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class DongleSettings_BB : StructWrapper
    {
        /// <summary>
        /// 2816 bits is 32 times the 88 bits of DongleSettings.
        /// </summary>
        public new const int SizeBits = 2816;
        public new const int SizeBytes = 352;

        public ArrayWrapper<uint> channel { get; }

        public ArrayWrapper<uint> power { get; }

        public ArrayWrapper<uint> rx_wait_time { get; }

        public ArrayWrapper<uint> scan_min_time { get; }

        public ArrayWrapper<uint> scan_max_time { get; }

        public ArrayWrapper<uint> filter { get; }

        public ArrayWrapper<uint> max_len { get; }

        public ArrayWrapper<uint> flags { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public DongleSettings_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The offsets match 32 entries at each given width, with 8-bit fields spanning 256
            // bits and 16-bit fields 512. That places the eight arrays at 0, 256, 512, 1024, 1536,
            // 2048, 2304 and 2560, ending at 2816. Changing one width shifts every later offset.
            channel = new ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, 8);
            power = new ArrayWrapper<uint>(bitIdx + 256, underlying, 8);
            rx_wait_time = new ArrayWrapper<uint>(bitIdx + 512, underlying, 16);
            scan_min_time = new ArrayWrapper<uint>(bitIdx + 1024, underlying, 16);
            scan_max_time = new ArrayWrapper<uint>(bitIdx + 1536, underlying, 16);
            filter = new ArrayWrapper<uint>(bitIdx + 2048, underlying, 8);
            max_len = new ArrayWrapper<uint>(bitIdx + 2304, underlying, 8);
            flags = new ArrayWrapper<uint>(bitIdx + 2560, underlying, 8);
        }

        public DongleSettings_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
