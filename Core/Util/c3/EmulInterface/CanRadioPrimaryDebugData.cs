/*
 * Lays out a 32-byte record. Three UInt32 fields at offsets 0, 4 and 8 are followed by one byte at
 * offset 12, two byte arrays, two UInt16 fields and a final UInt32. Scalars read and write
 * Underlying at fixed offsets from BytePtr. The constructor creates the two array wrappers at bit
 * positions relative to bitIdx.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CanRadioPrimaryDebugData : StructWrapper {
        public const int SizeBits = 256;
        public const int SizeBytes = 32;

        protected override int SizeBytesLocal => SizeBytes;

        public UInt32 network_id {
            get { return Underlying.Get<UInt32>(BytePtr); }
            set { Underlying.Set<UInt32>(BytePtr, value); }
        }

        public UInt32 my_serial_nr {
            get { return Underlying.Get<UInt32>(BytePtr+4); }
            set { Underlying.Set<UInt32>(BytePtr+4, value); }
        }

        public UInt32 rtc_ms {
            get { return Underlying.Get<UInt32>(BytePtr+8); }
            set { Underlying.Set<UInt32>(BytePtr+8, value); }
        }

        /// <summary>
        /// Byte 12 ends the 13-byte scalar header; pad picks up at byte 13.
        /// </summary>
        public Byte distance_to_master {
            get { return Underlying.Span[BytePtr+12]; }
            set { Underlying.Span[BytePtr+12] = value; }
        }

        public ArrayWrapper<Byte> pad {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioPrimaryDebugData::pad()' is null."); }
        }

        public ArrayWrapper<Byte> led_indication {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanRadioPrimaryDebugData::led_indication()' is null."); }
        }

        public UInt16 active_channels {
            get { return Underlying.Get<UInt16>(BytePtr+24); }
            set { Underlying.Set<UInt16>(BytePtr+24, value); }
        }

        public UInt16 channel_info {
            get { return Underlying.Get<UInt16>(BytePtr+26); }
            set { Underlying.Set<UInt16>(BytePtr+26, value); }
        }

        public UInt32 frame_counter_upper {
            get { return Underlying.Get<UInt32>(BytePtr+28); }
            set { Underlying.Set<UInt32>(BytePtr+28, value); }
        }

        public CanRadioPrimaryDebugData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Bit 104 is byte 13. Three bytes bring it to byte 16, aligning the next array.
            pad = new ArrayWrapper<Byte>(bitIdx + 104, underlying, new int[] { 3 });
            // Bit 128 is byte 16. Eight bytes end at byte 24, where active_channels begins.
            led_indication = new ArrayWrapper<Byte>(bitIdx + 128, underlying, new int[] { 8 });
        }
        public CanRadioPrimaryDebugData() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
