/*
 * Wraps a four-byte record of three hardware identification bytes and one padding byte. Each byte
 * is read and written in place at BytePtr plus its offset, and SizeBytesLocal returns the literal
 * 4, which equals SizeBytes.
 */
using System;

namespace Util.c3.EmulInterface {
    public class MemMapCPUCommon1 : StructWrapper {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal {
            get {
                return 4;
            }
        }
        public byte hw_version {
            get {
                return Underlying.Span[BytePtr];
            }
            set {
                Underlying.Span[BytePtr] = value;
            }
        }
        public byte hw_index {
            get {
                return Underlying.Span[BytePtr + 1];
            }
            set {
                Underlying.Span[BytePtr + 1] = value;
            }
        }
        public byte hw_variant {
            get {
                return Underlying.Span[BytePtr + 2];
            }
            set {
                Underlying.Span[BytePtr + 2] = value;
            }
        }
        public byte pad {
            get {
                return Underlying.Span[BytePtr + 3];
            }
            set {
                Underlying.Span[BytePtr + 3] = value;
            }
        }
        public MemMapCPUCommon1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        /// <summary>
        /// Gives a standalone zero-filled four-byte record that starts at bit index 0.
        /// </summary>
        public MemMapCPUCommon1() : this(new byte[SizeBytes], 0) {
        }
    }
}
