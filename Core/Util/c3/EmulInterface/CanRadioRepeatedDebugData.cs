/*
 * Lays out a 32-byte record. It has an 8-byte header of UInt16 and Byte fields, then an array of
 * eight UInt16 values, then three UInt16 fields at offsets 24, 26 and 28. A one-element UInt16
 * array fills the last two bytes. Scalar properties read and write Underlying at fixed offsets
 * from BytePtr. The constructor builds both array wrappers at bit offsets from bitIdx.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CanRadioRepeatedDebugData : StructWrapper {
        public const int SizeBits = 256;
        public const int SizeBytes = 32;

        protected override int SizeBytesLocal => SizeBytes;

        public UInt16 io_status {
            get { return Underlying.Get<UInt16>(BytePtr); }
            set { Underlying.Set<UInt16>(BytePtr, value); }
        }

        public Byte not_used_distance_to_master {
            get { return Underlying.Span[BytePtr+2]; }
            set { Underlying.Span[BytePtr+2] = value; }
        }

        public Byte dbg_data_schedule {
            get { return Underlying.Span[BytePtr+3]; }
            set { Underlying.Span[BytePtr+3] = value; }
        }

        public Byte temperature {
            get { return Underlying.Span[BytePtr+4]; }
            set { Underlying.Span[BytePtr+4] = value; }
        }

        public Byte voltage {
            get { return Underlying.Span[BytePtr+5]; }
            set { Underlying.Span[BytePtr+5] = value; }
        }

        /// <summary>
        /// Offsets 6 and 7 close the 8-byte header before internalSignals.
        /// </summary>
        public UInt16 io_is_valid_and_grp_ok {
            get { return Underlying.Get<UInt16>(BytePtr+6); }
            set { Underlying.Set<UInt16>(BytePtr+6, value); }
        }

        public ArrayWrapper<UInt16> internalSignals {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.CanRadioRepeatedDebugData::internalSignals()' is null."); }
        }

        /// <summary>
        /// Starts right after internalSignals, which ends at byte 24.
        /// </summary>
        public UInt16 link {
            get { return Underlying.Get<UInt16>(BytePtr+24); }
            set { Underlying.Set<UInt16>(BytePtr+24, value); }
        }

        public UInt16 _todo {
            get { return Underlying.Get<UInt16>(BytePtr+26); }
            set { Underlying.Set<UInt16>(BytePtr+26, value); }
        }

        public UInt16 simple_can {
            get { return Underlying.Get<UInt16>(BytePtr+28); }
            set { Underlying.Set<UInt16>(BytePtr+28, value); }
        }

        public ArrayWrapper<UInt16> dummy {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.CanRadioRepeatedDebugData::dummy()' is null."); }
        }

        public CanRadioRepeatedDebugData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Bit 64 is byte 8. Eight UInt16 elements take 16 bytes, ending at byte 24.
            internalSignals = new ArrayWrapper<UInt16>(bitIdx + 64, underlying, new int[] { 8 });
            // Bit 240 is byte 30, just after simple_can at 28 to 29. One UInt16 element ends
            // exactly at byte 32, the struct's size.
            dummy = new ArrayWrapper<UInt16>(bitIdx + 240, underlying, new int[] { 1 });
        }
        public CanRadioRepeatedDebugData() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
