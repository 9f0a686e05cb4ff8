/*
 * Splits a 96-byte region into six back-to-back arrays of 16 bytes each. Each array starts 128
 * bits, or 16 bytes, after the previous one. The constructor creates all six wrappers over the
 * same buffer at offsets from bitIdx, so they are ready as soon as construction ends. There are no
 * scalar fields; every access goes through one of the array properties.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CanRadioCommDbgData : StructWrapper {
        public const int SizeBits = 768;
        public const int SizeBytes = 96;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// The getter throws InvalidOperationException if the backing field is null. The
        /// constructor assigns it before returning.
        /// </summary>
        public ArrayWrapper<Byte> node_direct_radio_quality_4bit {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioCommDbgData::node_direct_radio_quality_4bit()' is null."); }
        }

        public ArrayWrapper<Byte> memory_delay {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioCommDbgData::memory_delay()' is null."); }
        }

        public ArrayWrapper<Byte> simplecan_delays {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioCommDbgData::simplecan_delays()' is null."); }
        }

        public ArrayWrapper<Byte> rssi_per_node_4bit {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioCommDbgData::rssi_per_node_4bit()' is null."); }
        }

        public ArrayWrapper<Byte> not_used_correlation {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioCommDbgData::not_used_correlation()' is null."); }
        }

        public ArrayWrapper<Byte> distances_to_master_4bit {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioCommDbgData::distances_to_master_4bit()' is null."); }
        }

        public CanRadioCommDbgData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Offsets step by 128 bits: 0, 128, 256, 384, 512, 640. Each array is 16 one-byte
            // elements, which is 128 bits, so no two arrays overlap.
            node_direct_radio_quality_4bit = new ArrayWrapper<Byte>(bitIdx, underlying, new int[] { 16 });
            memory_delay = new ArrayWrapper<Byte>(bitIdx + 128, underlying, new int[] { 16 });
            simplecan_delays = new ArrayWrapper<Byte>(bitIdx + 256, underlying, new int[] { 16 });
            rssi_per_node_4bit = new ArrayWrapper<Byte>(bitIdx + 384, underlying, new int[] { 16 });
            not_used_correlation = new ArrayWrapper<Byte>(bitIdx + 512, underlying, new int[] { 16 });
            // The last array starts at bit 640, which is byte 80, and ends at byte 96. That
            // matches SizeBytes, so the six arrays cover the struct with no gap.
            distances_to_master_4bit = new ArrayWrapper<Byte>(bitIdx + 640, underlying, new int[] { 16 });
        }
        public CanRadioCommDbgData() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
