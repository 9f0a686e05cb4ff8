/*
 * Lays out a 24-byte configuration record. An 8-byte header holds two UInt16 fields, one enum
 * stored in a single byte, and three plain bytes. The header is followed by a 16-byte array. The
 * scalars read and write Underlying at fixed offsets from BytePtr. The array wrapper is created in
 * the constructor at a bit position 64 past bitIdx.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CanConfig : StructWrapper {
        public const int SizeBits = 192;
        public const int SizeBytes = 24;

        protected override int SizeBytesLocal => SizeBytes;

        public UInt16 baud_rate_kbits {
            get { return Underlying.Get<UInt16>(BytePtr); }
            set { Underlying.Set<UInt16>(BytePtr, value); }
        }

        public UInt16 rx_ids_bitmask {
            get { return Underlying.Get<UInt16>(BytePtr+2); }
            set { Underlying.Set<UInt16>(BytePtr+2, value); }
        }

        /// <summary>
        /// Stored as one byte at offset 4, so the setter keeps only the low 8 bits of the enum's
        /// value. The getter casts the raw byte back, so a byte with no named member still comes
        /// out as that number.
        /// </summary>
        public SIMPLE_CAN_MODE mode {
            get { return (SIMPLE_CAN_MODE)Underlying.Get<byte>(BytePtr+4); }
            set { Underlying.Set<byte>(BytePtr+4, (byte)value); }
        }

        public Byte cycle_time_ms {
            get { return Underlying.Span[BytePtr+5]; }
            set { Underlying.Span[BytePtr+5] = value; }
        }

        public Byte tx_slot_index {
            get { return Underlying.Span[BytePtr+6]; }
            set { Underlying.Span[BytePtr+6] = value; }
        }

        public Byte id_range_offset {
            get { return Underlying.Span[BytePtr+7]; }
            set { Underlying.Span[BytePtr+7] = value; }
        }

        public ArrayWrapper<Byte> tx_ids {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CanConfig::tx_ids()' is null."); }
        }

        public CanConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 64 bits is 8 bytes, just past id_range_offset at byte 7. Sixteen 1-byte elements
            // then run to byte 24, which is SizeBytes.
            tx_ids = new ArrayWrapper<Byte>(bitIdx + 64, underlying, new int[] { 16 });
        }
        public CanConfig() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
