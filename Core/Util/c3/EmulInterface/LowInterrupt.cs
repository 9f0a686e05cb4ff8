/*
 * Overlays a 16-byte record of two uint timeouts, two ushorts and a trailing uint onto a byte
 * buffer. Each field is read and written in place at a fixed offset from BytePtr.
 */
using System;

namespace Util.c3.EmulInterface {
    public class LowInterrupt : StructWrapper {
        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public uint lowckLongTimeout {
            get {
                return Underlying.Get<uint>(BytePtr);
            }
            set {
                Underlying.Set<uint>(BytePtr, value);
            }
        }
        public uint lowckShortTimeout {
            get {
                return Underlying.Get<uint>(BytePtr + 4);
            }
            set {
                Underlying.Set<uint>(BytePtr + 4, value);
            }
        }
        /// <summary>
        /// The two ushorts at 8 and 10 together fill four bytes, which keeps test on the four-byte
        /// boundary at 12.
        /// </summary>
        public ushort radioLongLink {
            get {
                return Underlying.Get<ushort>(BytePtr + 8);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 8, value);
            }
        }
        public ushort testu16 {
            get {
                return Underlying.Get<ushort>(BytePtr + 10);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 10, value);
            }
        }
        public uint test {
            get {
                return Underlying.Get<uint>(BytePtr + 12);
            }
            set {
                Underlying.Set<uint>(BytePtr + 12, value);
            }
        }
        public LowInterrupt(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        /// <summary>
        /// Allocates its own zero-filled 16-byte buffer and starts at bit index 0.
        /// </summary>
        public LowInterrupt() : this(new byte[SizeBytes], 0) {
        }
    }
}
