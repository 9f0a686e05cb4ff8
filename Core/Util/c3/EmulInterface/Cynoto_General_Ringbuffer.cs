/*
 * Maps a one-byte placeholder record onto a byte buffer. Its only field, dummy, reads and writes
 * the byte at BytePtr directly, and the default constructor supplies a private zero-filled byte at
 * bit index 0.
 */
using System;

namespace Util.c3.EmulInterface {
    public class Cynoto_General_Ringbuffer : StructWrapper {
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
        public Cynoto_General_Ringbuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public Cynoto_General_Ringbuffer() : this(new byte[SizeBytes], 0) {
        }
    }
}
