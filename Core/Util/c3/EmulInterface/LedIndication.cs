/*
 * Wraps one byte of a buffer as an LED_STATE value. The getter casts the raw byte to the enum and
 * the setter casts it back, so byte values with no named enum member pass through unchanged.
 */
using System;

namespace Util.c3.EmulInterface {
    public class LedIndication : StructWrapper {
        public const int SizeBits = 8;
        public const int SizeBytes = 1;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public LED_STATE type {
            get {
                return (LED_STATE)Underlying.Get<byte>(BytePtr);
            }
            set {
                Underlying.Set<byte>(BytePtr, (byte)value);
            }
        }
        public LedIndication(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public LedIndication() : this(new byte[SizeBytes], 0) {
        }
    }
}
