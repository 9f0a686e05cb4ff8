/*
 * Splits a 72-byte region into three UInt16 arrays of 16, 16 and 4 elements. They are placed back
 * to back, and the constructor creates all three over the same buffer at bit offsets from bitIdx.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class DbgMemoryAgeInfoOneType : StructWrapper {
        public const int SizeBits = 576;
        public const int SizeBytes = 72;

        protected override int SizeBytesLocal => SizeBytes;

        public ArrayWrapper<UInt16> age_radio_mem {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.DbgMemoryAgeInfoOneType::age_radio_mem()' is null."); }
        }

        public ArrayWrapper<UInt16> age_simplecan_mem {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.DbgMemoryAgeInfoOneType::age_simplecan_mem()' is null."); }
        }

        public ArrayWrapper<UInt16> age_blackchannel_mem {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.DbgMemoryAgeInfoOneType::age_blackchannel_mem()' is null."); }
        }

        public DbgMemoryAgeInfoOneType(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 16 elements × 2 bytes = 32 bytes, which is 256 bits, so the next array starts at
            // bitIdx + 256.
            age_radio_mem = new ArrayWrapper<UInt16>(bitIdx, underlying, new int[] { 16 });
            // Also 256 bits long, so it ends at bit 512.
            age_simplecan_mem = new ArrayWrapper<UInt16>(bitIdx + 256, underlying, new int[] { 16 });
            // Bit 512 is byte 64. Four UInt16 elements take 8 bytes, ending at 72, which is
            // SizeBytes.
            age_blackchannel_mem = new ArrayWrapper<UInt16>(bitIdx + 512, underlying, new int[] { 4 });
        }
        public DbgMemoryAgeInfoOneType() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
