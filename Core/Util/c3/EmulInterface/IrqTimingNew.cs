/*
 * Provides typed access to a 20-byte per-interrupt timing record held in a caller-supplied buffer.
 * It covers two timer snapshots, the duration of the latest interrupt and the spacing between
 * interrupts, each with a maximum and an average. Every property reads or writes directly at a
 * fixed offset from BytePtr and keeps no state of its own. The parameterless constructor backs the
 * record with a fresh zero-filled array.
 */
using System;

namespace Util.c3.EmulInterface {
    public class IrqTimingNew : StructWrapper {
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public ushort old_timer {
            get {
                return Underlying.Get<ushort>(BytePtr);
            }
            set {
                Underlying.Set<ushort>(BytePtr, value);
            }
        }
        public ushort new_timer {
            get {
                return Underlying.Get<ushort>(BytePtr + 2);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 2, value);
            }
        }
        public ushort time_taken_this_irq {
            get {
                return Underlying.Get<ushort>(BytePtr + 4);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 4, value);
            }
        }
        public ushort max_time_taken {
            get {
                return Underlying.Get<ushort>(BytePtr + 6);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 6, value);
            }
        }
        /// <summary>
        /// The four ushorts before it fill bytes 0 to 7, so this uint sits at byte 8 and the next
        /// ushort at byte 12.
        /// </summary>
        public uint average_time_taken {
            get {
                return Underlying.Get<uint>(BytePtr + 8);
            }
            set {
                Underlying.Set<uint>(BytePtr + 8, value);
            }
        }
        public ushort time_since_last {
            get {
                return Underlying.Get<ushort>(BytePtr + 12);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 12, value);
            }
        }
        public ushort max_time_between {
            get {
                return Underlying.Get<ushort>(BytePtr + 14);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 14, value);
            }
        }
        /// <summary>
        /// Ends at byte 19, which matches the SizeBytes of 20.
        /// </summary>
        public uint average_time_between {
            get {
                return Underlying.Get<uint>(BytePtr + 16);
            }
            set {
                Underlying.Set<uint>(BytePtr + 16, value);
            }
        }
        public IrqTimingNew(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public IrqTimingNew() : this(new byte[SizeBytes], 0) {
        }
    }
}
