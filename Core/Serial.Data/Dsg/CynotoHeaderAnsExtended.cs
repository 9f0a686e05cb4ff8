/*
 * Views an eight-byte answer header in a caller-supplied buffer. Its first four bytes repeat the
 * CynotoHeader layout (dst, length, cmd), and a four-byte ext_length at offset 4 follows. Reads
 * and writes go through the wrapped buffer at offsets from BytePtr.
 */
using NullGuard;
using Util;

namespace Serial.Data.Dsg
{
    public class CynotoHeaderAnsExtended : StructWrapper
    {
        public  const int SizeBits = 64;
        public  const int SizeBytes = 8;
        protected override int SizeBytesLocal => 8;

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
        public ushort cmd {
            /** command */
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }
        /// <summary>
        /// The field sits at offset 4, straight after cmd, and fills bytes 4 to 7. Setting it does
        /// not change length, and setting length does not change it.
        /// </summary>
        public uint ext_length {
            /** length of provided data (same as 'length' truncated to 24 bit unsigned) */
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }

        public CynotoHeaderAnsExtended(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        /// <summary>
        /// Gives the header its own zeroed eight-byte buffer at bit 0.
        /// </summary>
        public CynotoHeaderAnsExtended() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
