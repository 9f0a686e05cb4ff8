/*
 * Lays out a 76-byte record. An array of 16 UInt32 values fills the first 64 bytes, and a UInt32
 * sits at offset 64. A 4-byte array follows at offset 68, and a UInt32 sits at offset 72. The
 * constructor creates both array wrappers from the same buffer and bitIdx.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class ChaskeyGenKeyStaticData : StructWrapper {
        public const int SizeBits = 608;
        public const int SizeBytes = 76;

        protected override int SizeBytesLocal => SizeBytes;

        public ArrayWrapper<UInt32> serial_nrs {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.ChaskeyGenKeyStaticData::serial_nrs()' is null."); }
        }

        public UInt32 cfg_id {
            get { return Underlying.Get<UInt32>(BytePtr+64); }
            set { Underlying.Set<UInt32>(BytePtr+64, value); }
        }

        public ArrayWrapper<Byte> firmware_infos {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.ChaskeyGenKeyStaticData::firmware_infos()' is null."); }
        }

        public UInt32 node0_restart_session_counter {
            get { return Underlying.Get<UInt32>(BytePtr+72); }
            set { Underlying.Set<UInt32>(BytePtr+72, value); }
        }

        public ChaskeyGenKeyStaticData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 16 elements × 4 bytes = 64 bytes, so cfg_id starts at byte 64.
            serial_nrs = new ArrayWrapper<UInt32>(bitIdx, underlying, new int[] { 16 });
            // Bit 544 is byte 68, just after cfg_id. Four bytes end at 72, where
            // node0_restart_session_counter starts.
            firmware_infos = new ArrayWrapper<Byte>(bitIdx + 544, underlying, new int[] { 4 });
        }
        public ChaskeyGenKeyStaticData() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
