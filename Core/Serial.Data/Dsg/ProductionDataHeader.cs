/*
 * Views the twelve-byte header of production data in a byte buffer: magic, pd_size, hw_version, a
 * padding byte and production_date. Each accessor reads or writes the buffer at a fixed offset
 * from BytePtr.
 */
using NullGuard;
using Util;

namespace Serial.Data.Dsg
{
    public class ProductionDataHeader : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal => 12;

        public uint magic {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public ushort pd_size {
            /** Size of production data (including the header) in ROM */
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public byte hw_version {
            /** HW version of the device */
            get => Underlying.Span[BytePtr + 6];
            set => Underlying.Span[BytePtr + 6] = value;
        }
        /// <summary>
        /// The byte at offset 7 fills the gap after hw_version, so production_date starts at offset
        /// 8, a multiple of four.
        /// </summary>
        public byte pad {
            /* Padding */
            get => Underlying.Span[BytePtr + 7];
            set => Underlying.Span[BytePtr + 7] = value;
        }
        /// <summary>
        /// Bytes 8 to 11 end the header at SizeBytes = 12.
        /// </summary>
        public uint production_date {
            /** Date of production. */
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }

        public ProductionDataHeader(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        /// <summary>
        /// Allocates a zeroed twelve-byte buffer for composing a header.
        /// </summary>
        public ProductionDataHeader() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
