/*
 * Gives typed read and write views of a 72-byte record of IRQ and main-loop timing values that
 * sits inside a caller-supplied byte buffer. Each property reads or writes at a fixed byte offset
 * from BytePtr, so two wrappers over the same memory see each other's changes at once. The
 * sixteen-entry ushort array of per-IRQ fast times is built once in the constructor as an
 * ArrayWrapper over the same buffer. The default constructor allocates a private zero-filled
 * 72-byte buffer at bit index 0.
 */
using System;

namespace Util.c3.EmulInterface {
    public class IrqTiming : StructWrapper {
        /// <summary>
        /// SizeBits is SizeBytes times eight: 72 * 8 = 576.
        /// </summary>
        public const int SizeBits = 576;
        public const int SizeBytes = 72;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public ushort maxTimeBetweenFastIRQ {
            get {
                return Underlying.Get<ushort>(BytePtr);
            }
            set {
                Underlying.Set<ushort>(BytePtr, value);
            }
        }
        /// <summary>
        /// Starts at byte 2 because maxTimeBetweenFastIRQ occupies bytes 0 and 1.
        /// </summary>
        public ushort maxTimeForFastIRQ {
            get {
                return Underlying.Get<ushort>(BytePtr + 2);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 2, value);
            }
        }
        /// <summary>
        /// Assigned once by the constructor and never replaced, since the field is readonly.
        /// </summary>
        private readonly ArrayWrapper<ushort> maxTimeForFastIRQs_Validate;
        /// <summary>
        /// PRE: IRQ number should be < 16
        /// </summary>
        public ArrayWrapper<ushort> maxTimeForFastIRQs {
            get {
                return maxTimeForFastIRQs_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.IrqTiming::maxTimeForFastIRQs()' is null.");
            }
        }
        /// <summary>
        /// Offset 36 follows the array, which starts at byte 4 and holds 16 two-byte entries, so it
        /// ends at byte 35.
        /// </summary>
        public uint avgTimeBetweenFastIrqs {
            get {
                return Underlying.Get<uint>(BytePtr + 36);
            }
            set {
                Underlying.Set<uint>(BytePtr + 36, value);
            }
        }
        public uint avgTimeForFastIRQ {
            get {
                return Underlying.Get<uint>(BytePtr + 40);
            }
            set {
                Underlying.Set<uint>(BytePtr + 40, value);
            }
        }
        public ushort enableCheckingTime {
            get {
                return Underlying.Get<ushort>(BytePtr + 44);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 44, value);
            }
        }
        public ushort checkingTimeReload {
            get {
                return Underlying.Get<ushort>(BytePtr + 46);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 46, value);
            }
        }
        public ushort maxTimeBetween1KhzIrqs {
            get {
                return Underlying.Get<ushort>(BytePtr + 48);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 48, value);
            }
        }
        public ushort maxTimeFor1KhzIRQ {
            get {
                return Underlying.Get<ushort>(BytePtr + 50);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 50, value);
            }
        }
        public uint avgTimeBetween1KhzIrqs {
            get {
                return Underlying.Get<uint>(BytePtr + 52);
            }
            set {
                Underlying.Set<uint>(BytePtr + 52, value);
            }
        }
        public uint avgTimeFor1KhzIRQ {
            get {
                return Underlying.Get<uint>(BytePtr + 56);
            }
            set {
                Underlying.Set<uint>(BytePtr + 56, value);
            }
        }
        public ushort maxTimeBetweenTwoMainLoop {
            get {
                return Underlying.Get<ushort>(BytePtr + 60);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 60, value);
            }
        }
        public ushort maxTimeForMainLoop {
            get {
                return Underlying.Get<ushort>(BytePtr + 62);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 62, value);
            }
        }
        public uint avgTimeBetweenMainLoop {
            get {
                return Underlying.Get<uint>(BytePtr + 64);
            }
            set {
                Underlying.Set<uint>(BytePtr + 64, value);
            }
        }
        /// <summary>
        /// The last two ushorts, at 68 and 70, fill the record exactly to its 72 bytes.
        /// </summary>
        public ushort maxForLogic1KhzIrq {
            get {
                return Underlying.Get<ushort>(BytePtr + 68);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 68, value);
            }
        }
        public ushort maxForLogicFastIrq {
            get {
                return Underlying.Get<ushort>(BytePtr + 70);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 70, value);
            }
        }
        public IrqTiming(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // The first argument counts bits, and 32 bits is byte 4, right after the two leading
            // ushorts. Adding bitIdx makes the array follow the record wherever it starts in the
            // buffer. There are 16 entries, so valid indices run from 0 to 15.
            maxTimeForFastIRQs_Validate = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 16);
        }
        /// <summary>
        /// A new byte array is zero-filled, so every field of a default instance reads as 0.
        /// </summary>
        public IrqTiming() : this(new byte[SizeBytes], 0) {
        }
    }
}
