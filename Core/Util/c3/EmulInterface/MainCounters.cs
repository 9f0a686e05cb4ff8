/*
 * Presents a 20-byte block of timing counters in a byte buffer: two uint tick counts, then
 * byte-wide frame, slot and millisecond counters and padding. Properties read and write the buffer
 * in place at fixed offsets from BytePtr, so several wrappers over the same memory share one set
 * of values. The two trailing padding bytes form an ArrayWrapper created by the constructor. The
 * default constructor gives a zero-filled standalone block.
 */
using System;

namespace Util.c3.EmulInterface {
    public class MainCounters : StructWrapper {
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public uint tick_1kHz {
            get {
                return Underlying.Get<uint>(BytePtr);
            }
            set {
                Underlying.Set<uint>(BytePtr, value);
            }
        }
        /// <summary>
        /// Sits at bytes 4 to 7, directly after tick_1kHz.
        /// </summary>
        public uint ftick_16kHz {
            get {
                return Underlying.Get<uint>(BytePtr + 4);
            }
            set {
                Underlying.Set<uint>(BytePtr + 4, value);
            }
        }
        /// <summary>
        /// The single-byte fields from here to offset 17 use Span indexing instead of Get and Set.
        /// Each one holds a value from 0 to 255.
        /// </summary>
        public byte ftick_mux_16kHz {
            get {
                return Underlying.Span[BytePtr + 8];
            }
            set {
                Underlying.Span[BytePtr + 8] = value;
            }
        }
        public byte ftick_idx_16kHz {
            get {
                return Underlying.Span[BytePtr + 9];
            }
            set {
                Underlying.Span[BytePtr + 9] = value;
            }
        }
        public byte radio_frame {
            get {
                return Underlying.Span[BytePtr + 10];
            }
            set {
                Underlying.Span[BytePtr + 10] = value;
            }
        }
        public byte radio_frame_delay2 {
            get {
                return Underlying.Span[BytePtr + 11];
            }
            set {
                Underlying.Span[BytePtr + 11] = value;
            }
        }
        public byte old_radio_channel_select {
            get {
                return Underlying.Span[BytePtr + 12];
            }
            set {
                Underlying.Span[BytePtr + 12] = value;
            }
        }
        public byte ms_in_radio_frame_1kHz {
            get {
                return Underlying.Span[BytePtr + 13];
            }
            set {
                Underlying.Span[BytePtr + 13] = value;
            }
        }
        public byte ms_in_radio_slot_1kHz {
            get {
                return Underlying.Span[BytePtr + 14];
            }
            set {
                Underlying.Span[BytePtr + 14] = value;
            }
        }
        /// <summary>
        /// Byte 15 separates the two groups of byte counters, and slot_delay2 continues at byte 16.
        /// </summary>
        public byte pad {
            get {
                return Underlying.Span[BytePtr + 15];
            }
            set {
                Underlying.Span[BytePtr + 15] = value;
            }
        }
        public byte slot_delay2 {
            get {
                return Underlying.Span[BytePtr + 16];
            }
            set {
                Underlying.Span[BytePtr + 16] = value;
            }
        }
        public byte ms_in_slot_delay2_1kHz {
            get {
                return Underlying.Span[BytePtr + 17];
            }
            set {
                Underlying.Span[BytePtr + 17] = value;
            }
        }
        private readonly ArrayWrapper<byte> pad2_Validate;
        public ArrayWrapper<byte> pad2 {
            get {
                return pad2_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.MainCounters::pad2()' is null.");
            }
        }
        public MainCounters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Bit 144 is byte 18, after the last counter byte at 17. Its two entries reach byte
            // 19, the end of the record.
            pad2_Validate = new ArrayWrapper<byte>(144 + bitIdx, underlying, 2);
        }
        public MainCounters() : this(new byte[SizeBytes], 0) {
        }
    }
}
