/*
 * Views a 24-byte argument block as six consecutive four-byte fields at offsets 0, 4, 8, 12, 16
 * and 20 from BytePtr: options, dst, data_size, erase_size, crc_data and crc_header. Accessors
 * read and write the wrapped buffer in place.
 */
using NullGuard;
using Util;

namespace Serial.Data.Dsg
{
    public class SmallFlasherArgs1 : StructWrapper
    {
        public const int SizeBits = 192;
        public const int SizeBytes = 24;
        protected override int SizeBytesLocal => SizeBytes;

        public uint options {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public uint dst {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public uint data_size {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public uint erase_size {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }
        public uint crc_data {
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set(BytePtr + 16, value);
        }
        public uint crc_header {
            get => Underlying.Get<uint>(BytePtr + 20);
            set => Underlying.Set(BytePtr + 20, value);
        }

        /// <summary>
        /// bitIdx selects where in the shared buffer the 24-byte block begins.
        /// </summary>
        public SmallFlasherArgs1(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        /// <summary>
        /// Allocates a zeroed 24-byte buffer and starts the block at bit 0.
        /// </summary>
        public SmallFlasherArgs1() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
