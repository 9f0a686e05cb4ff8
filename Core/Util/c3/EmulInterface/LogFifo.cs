/*
 * Maps a one-byte placeholder record onto a byte buffer. The dummy property reads and writes the
 * byte at BytePtr directly, and the default constructor allocates a private zeroed byte.
 */
using System;

namespace Util.c3.EmulInterface {
    public class LogFifo : StructWrapper {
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
        public LogFifo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public LogFifo() : this(new byte[SizeBytes], 0) {
        }
    }
}
