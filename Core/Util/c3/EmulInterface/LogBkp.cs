/*
 * Overlays a one-byte placeholder record on a byte buffer. Its single property, dummy, accesses
 * the byte at BytePtr in place, and the parameterless constructor supplies its own zeroed byte.
 */
using System;

namespace Util.c3.EmulInterface {
    public class LogBkp : StructWrapper {
        public const int SizeBits = 8;
        public const int SizeBytes = 1;
        protected override int SizeBytesLocal {
            get {
                return 1;
            }
        }
        public byte dummy {
            get {
                return Underlying.Span[BytePtr];
            }
            set {
                Underlying.Span[BytePtr] = value;
            }
        }
        public LogBkp(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public LogBkp() : this(new byte[SizeBytes], 0) {
        }
    }
}
