/*
 * Views a four-byte packet header inside a caller-supplied byte buffer. It holds dst at byte 0,
 * length at byte 1 and a two-byte cmd at byte 2, all offsets counted from BytePtr of the
 * StructWrapper base. Setters write into the wrapped buffer, not into fields of this object.
 */
using NullGuard;
using Util;

// ReSharper disable InconsistentNaming

namespace Serial.Data.Dsg
{
    /** Inner cynoto header() - should always be first in packet. */
    public class CynotoHeader : StructWrapper
    {
        public  const int SizeBits = 32;
        public  const int SizeBytes = 4;
        protected override int SizeBytesLocal => 4;

        public byte dst {
            /** dst */
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte length {
            /** length */
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        /// <summary>
        /// The two-byte field at offset 2 ends exactly at SizeBytes, so the three fields fill the
        /// whole four-byte header.
        /// </summary>
        public ushort cmd {
            /** command */
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }

        public CynotoHeader(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        /// <summary>
        /// Allocates a new zeroed four-byte buffer and places the header at bit 0, for building a
        /// header from scratch.
        /// </summary>
        public CynotoHeader() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
