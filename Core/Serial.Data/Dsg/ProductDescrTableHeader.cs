/*
 * Views the sixteen-byte header of a product description table held in a byte buffer. Most fields
 * are plain accessors at fixed offsets from BytePtr. sw_version is a separate two-element byte
 * array view set up in the constructor. flash_block_size converts between a stored byte and the
 * PDESCR_FLASH_BLK_SIZE enum.
 */
using System.Diagnostics;
using NullGuard;
using Util;

// ReSharper disable InconsistentNaming

namespace Serial.Data.Dsg
{
    public class ProductDescrTableHeader : StructWrapper
    {
        /// <summary>
        /// The size comes from the SizeBytes constant declared below, so the two cannot drift
        /// apart.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        public  const int SizeBits = 128;
        public  const int SizeBytes = 16;

        public uint magic {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public ushort sw_major_id {
            /** Major SW version identifier */
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public ushort sw_minor_id {
            /** Minor SW version identifier */
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set(BytePtr + 6, value);
        }
        /// <summary>
        /// Backing field for sw_version, assigned once in the constructor. It is hidden from the
        /// debugger so only the property shows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _sw_version;
        public ArrayWrapper<byte> sw_version => _sw_version ?? throw new System.InvalidOperationException();
        public ushort cpu_type_sub_family {
            /** PRODUCT_SUB_FAMILY which the product belongs to. */
            get => Underlying.Get<ushort>(BytePtr + 10);
            set => Underlying.Set(BytePtr + 10, value);
        }
        public ushort production_data_size {
            /** Size of production data in ROM - including the header. */
            get => Underlying.Get<ushort>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }
        public byte cpu_type_in_family {
            /** CPU type code */
            get => Underlying.Span[BytePtr + 14];
            set => Underlying.Span[BytePtr + 14] = value;
        }
        /// <summary>
        /// The field is stored as one byte at offset 15 and cast both ways. A stored byte with no
        /// matching enum member still reads back as that numeric enum value, without an error.
        /// </summary>
        public PDESCR_FLASH_BLK_SIZE flash_block_size {
            /** Flash block size of the ROM array used in the current product. */
            get => (PDESCR_FLASH_BLK_SIZE)Underlying.Get<byte>(BytePtr + 15);
            set => Underlying.Set(BytePtr + 15, (byte)value);
        }

        public ProductDescrTableHeader(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The array view starts 64 bits past bitIdx, which is byte 8 of the header, with a
            // single dimension of 2. sw_version therefore covers bytes 8 and 9, the gap between
            // sw_minor_id and cpu_type_sub_family.
            _sw_version = new ArrayWrapper<byte>(64 + bitIdx, underlying, new [] { 2 });
        }
        /// <summary>
        /// Creates a header over its own zeroed sixteen-byte buffer at bit 0.
        /// </summary>
        public ProductDescrTableHeader() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
