/*
 * Views a nine-byte block of constant probe data inside a byte buffer. Fields are packed with no
 * alignment padding, and each accessor reads or writes the buffer at a fixed offset from BytePtr.
 */
using NullGuard;
using Util;

// ReSharper disable InconsistentNaming

namespace Serial.Data.Dsg
{
    public class ProbeConstantData : StructWrapper
    {
        public const int SizeBits = 72;
        public const int SizeBytes = 9;
        protected override int SizeBytesLocal => 9;

        public byte cynoto_hw_type {
            /** Type of Cynoto adapter. */
            get => Underlying.Span[BytePtr +0];
            set => Underlying.Span[BytePtr +0] = value;
        }
        /// <summary>
        /// The four-byte pointer starts at byte 1, right after the one-byte hardware type, so it is
        /// not aligned to four bytes.
        /// </summary>
        public uint product_table_ptr {
            /** Flash Pointer to start of product table. */
            get => Underlying.Get<uint>(BytePtr + 1);
            set => Underlying.Set(BytePtr + 1, value);
        }
        public ushort product_table_size {
            /** Size of product table. */
            get => Underlying.Get<ushort>(BytePtr + 5);
            set => Underlying.Set(BytePtr + 5, value);
        }
        /// <summary>
        /// This last two-byte field covers bytes 7 and 8, so 1 + 4 + 2 + 2 gives the nine bytes of
        /// SizeBytes.
        /// </summary>
        public ushort protocol_product_specific_type {
            get => Underlying.Get<ushort>(BytePtr + 7);
            set => Underlying.Set(BytePtr + 7, value);
        }

        public ProbeConstantData(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public ProbeConstantData() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
