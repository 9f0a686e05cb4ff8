/*
 * Maps the 112-byte ProductDescrTableV01 struct onto a byte buffer. Scalar properties read and
 * write the shared Memory<byte> at BytePtr plus a fixed byte offset. The header, sw_signature and
 * reserved are sub-views over the same memory. The 16-byte ProductDescrTableHeader fills offsets 0
 * to 15, and the remaining fields follow packed with no gaps: single bytes at 16 to 23, the
 * signature at 24 to 39, then flags, four timeout bytes and ten 32-bit values, two 16-bit sizes, 8
 * reserved bytes, and crc in the last four bytes. The array views are placed by bit index in the
 * constructor, so any field move must update both kinds of offset.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// generated from type <see cref="Product::Descr::ProductDescrTableV01"/>, original definition is:



    /// <code><![CDATA[



    /// typedef



    /// struct ProductDescrTableV01 {



    ///     struct ProductDescrTableHeader header;



    ///     u8 my_cpu_nr;



    ///     u8 first_direct_cpu;



    ///     u8 num_direct_cpu;



    ///     u8 first_indirect_cpu;



    ///     u8 num_indirect_cpu;



    ///     u8 first_optional_direct_cpu;



    ///     u8 max_optional_direct_cpu;



    ///     u8 max_std_pkt_len;



    ///     u8 sw_signature[16];



    ///     u32 flags;



    ///     u8 tmo_general;



    ///     u8 tmo_reflash; 



    ///     u8 tmo_restart;



    ///     u8 tmo_long_op;



    ///     u32 flash_start;



    ///     u32 bootloader_size;



    ///     u32 total_prg_flash_size;



    ///     u32 flash_crc_type;



    ///     u32 bootloader_crc;



    ///     u32 total_prg_crc;



    ///     u32 nrml_extbuf_ptr;



    ///     u32 nrml_extbuf_size;



    ///     u32 boot_extbuf_ptr;



    ///     u32 boot_extbuf_size;



    ///     u32 settings_ptr;



    ///     u32 memmap_ptr;



    ///     u16 settings_size;



    ///     u16 memmap_size;



    ///     u8 reserved[8];



    ///     u32 crc;



    /// }__PACKED_ATTR ProductDescrTableV01;



    /// ]]></code>



    /// </summary>



    public partial class ProductDescrTableV01 : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (112 × 8 = 896).
        /// </summary>
        public const int SizeBits = 112 * 8;



        public const int SizeBytes = 112;





        /// <summary>
        /// Gives the base class the 112-byte extent, which ends exactly after crc (108 + 4).
        /// </summary>
        protected override int SizeBytesLocal => ProductDescrTableV01.SizeBytes;





        /// <summary>
        /// Shares this wrapper's memory and starts at its bit index, so it covers offsets 0 to 15.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly ProductDescrTableHeader header_;



        



        public ProductDescrTableHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.ProductDescrTableHeader Serial.Data.Dsg.ProductDescrTableV01::header()' is null.");






        /// <summary>
        /// Offset 16 is the first byte after the 16-byte header.
        /// </summary>
        public byte my_cpu_nr {



            // Single bytes are read through Span with no conversion, unlike the multi-byte fields
            // below, which use Get<T>.
            get => this.Underlying.Span[this.BytePtr + 16];



            set => this.Underlying.Span[this.BytePtr + 16] = value;



        }











        /// <summary>
        /// Bytes 17 to 23 hold seven consecutive single-byte fields, each one offset higher than
        /// the last.
        /// </summary>
        public byte first_direct_cpu {



            get => this.Underlying.Span[this.BytePtr + 17];



            set => this.Underlying.Span[this.BytePtr + 17] = value;



        }











        public byte num_direct_cpu {



            get => this.Underlying.Span[this.BytePtr + 18];



            set => this.Underlying.Span[this.BytePtr + 18] = value;



        }











        public byte first_indirect_cpu {



            get => this.Underlying.Span[this.BytePtr + 19];



            set => this.Underlying.Span[this.BytePtr + 19] = value;



        }











        public byte num_indirect_cpu {



            get => this.Underlying.Span[this.BytePtr + 20];



            set => this.Underlying.Span[this.BytePtr + 20] = value;



        }











        public byte first_optional_direct_cpu {



            get => this.Underlying.Span[this.BytePtr + 21];



            set => this.Underlying.Span[this.BytePtr + 21] = value;



        }











        public byte max_optional_direct_cpu {



            get => this.Underlying.Span[this.BytePtr + 22];



            set => this.Underlying.Span[this.BytePtr + 22] = value;



        }











        /// <summary>
        /// Offset 23, the last single byte before sw_signature starts at 24.
        /// </summary>
        public byte max_std_pkt_len {



            get => this.Underlying.Span[this.BytePtr + 23];



            set => this.Underlying.Span[this.BytePtr + 23] = value;



        }






        /// <summary>
        /// Placed by bit index in the constructor: bit 192 is byte 24, and its 16 elements fill
        /// bytes 24 to 39.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly ArrayWrapper<byte> sw_signature_;



        



        /// <summary>
        /// Indexing goes through this view into the shared buffer, so element writes change the
        /// table bytes in place.
        /// </summary>
        public ArrayWrapper<byte> sw_signature  => this.sw_signature_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.ProductDescrTableV01::sw_signature()' is null.");






        /// <summary>
        /// Bytes 40 to 43, directly after the 16-byte signature (24 + 16 = 40).
        /// </summary>
        public PROD_DESCR_FLAGS flags {



            // Enum casts are unchecked, so any 32-bit value comes back as PROD_DESCR_FLAGS,
            // including bits the enum does not name.
            get => (PROD_DESCR_FLAGS)this.Underlying.Get<uint>(this.BytePtr + 40);



            set => this.Underlying.Set<uint>(this.BytePtr + 40, (uint)value);



        }











        /// <summary>
        /// Bytes 44 to 47 hold four one-byte timeout values in the order general, reflash, restart,
        /// long_op.
        /// </summary>
        public byte tmo_general {



            get => this.Underlying.Span[this.BytePtr + 44];



            set => this.Underlying.Span[this.BytePtr + 44] = value;



        }











        public byte tmo_reflash {



            get => this.Underlying.Span[this.BytePtr + 45];



            set => this.Underlying.Span[this.BytePtr + 45] = value;



        }











        public byte tmo_restart {



            get => this.Underlying.Span[this.BytePtr + 46];



            set => this.Underlying.Span[this.BytePtr + 46] = value;



        }











        public byte tmo_long_op {



            get => this.Underlying.Span[this.BytePtr + 47];



            set => this.Underlying.Span[this.BytePtr + 47] = value;



        }











        /// <summary>
        /// Bytes 48 to 87 hold ten 32-bit fields packed 4 bytes apart, from flash_start at 48 to
        /// boot_extbuf_size at 84.
        /// </summary>
        public uint flash_start {



            get => this.Underlying.Get<uint>(this.BytePtr + 48);



            set => this.Underlying.Set<uint>(this.BytePtr + 48, value);



        }











        /// <summary>
        /// Offset 52 = 48 + 4, directly after flash_start.
        /// </summary>
        public uint bootloader_size {



            get => this.Underlying.Get<uint>(this.BytePtr + 52);



            set => this.Underlying.Set<uint>(this.BytePtr + 52, value);



        }











        public uint total_prg_flash_size {



            get => this.Underlying.Get<uint>(this.BytePtr + 56);



            set => this.Underlying.Set<uint>(this.BytePtr + 56, value);



        }











        /// <summary>
        /// A full 32-bit field at 60, even though the name suggests a type code; only the storage
        /// width is fixed here.
        /// </summary>
        public uint flash_crc_type {



            get => this.Underlying.Get<uint>(this.BytePtr + 60);



            set => this.Underlying.Set<uint>(this.BytePtr + 60, value);



        }











        /// <summary>
        /// Bytes 64 to 67; the table's own crc is a separate field at 108.
        /// </summary>
        public uint bootloader_crc {



            get => this.Underlying.Get<uint>(this.BytePtr + 64);



            set => this.Underlying.Set<uint>(this.BytePtr + 64, value);



        }











        public uint total_prg_crc {



            get => this.Underlying.Get<uint>(this.BytePtr + 68);



            set => this.Underlying.Set<uint>(this.BytePtr + 68, value);



        }











        /// <summary>
        /// Bytes 72 to 87 hold two pointer-and-size pairs, normal at 72 and 76, boot at 80 and 84.
        /// </summary>
        public uint nrml_extbuf_ptr {



            get => this.Underlying.Get<uint>(this.BytePtr + 72);



            set => this.Underlying.Set<uint>(this.BytePtr + 72, value);



        }











        public uint nrml_extbuf_size {



            get => this.Underlying.Get<uint>(this.BytePtr + 76);



            set => this.Underlying.Set<uint>(this.BytePtr + 76, value);



        }











        public uint boot_extbuf_ptr {



            get => this.Underlying.Get<uint>(this.BytePtr + 80);



            set => this.Underlying.Set<uint>(this.BytePtr + 80, value);



        }











        public uint boot_extbuf_size {



            get => this.Underlying.Get<uint>(this.BytePtr + 84);



            set => this.Underlying.Set<uint>(this.BytePtr + 84, value);



        }











        /// <summary>
        /// Offsets 88 and 92 hold the two 32-bit pointers whose 16-bit sizes follow at 96 and 98.
        /// </summary>
        public uint settings_ptr {



            get => this.Underlying.Get<uint>(this.BytePtr + 88);



            set => this.Underlying.Set<uint>(this.BytePtr + 88, value);



        }











        public uint memmap_ptr {



            get => this.Underlying.Get<uint>(this.BytePtr + 92);



            set => this.Underlying.Set<uint>(this.BytePtr + 92, value);



        }











        /// <summary>
        /// Only 16 bits (0 to 65535), unlike the 32-bit extbuf sizes above.
        /// </summary>
        public ushort settings_size {



            get => this.Underlying.Get<ushort>(this.BytePtr + 96);



            set => this.Underlying.Set<ushort>(this.BytePtr + 96, value);



        }











        /// <summary>
        /// Bytes 98 to 99, the last scalar before the reserved bytes at 100.
        /// </summary>
        public ushort memmap_size {



            get => this.Underlying.Get<ushort>(this.BytePtr + 98);



            set => this.Underlying.Set<ushort>(this.BytePtr + 98, value);



        }






        /// <summary>
        /// Placed by bit index in the constructor: bit 800 is byte 100, and its 8 elements fill
        /// bytes 100 to 107.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly ArrayWrapper<byte> reserved_;



        



        /// <summary>
        /// Exposes the reserved bytes as a live view; writes through it land in the table buffer.
        /// </summary>
        public ArrayWrapper<byte> reserved  => this.reserved_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.ProductDescrTableV01::reserved()' is null.");











        /// <summary>
        /// The last four bytes of the table, 108 to 111.
        /// </summary>
        public uint crc {



            get => this.Underlying.Get<uint>(this.BytePtr + 108);



            set => this.Underlying.Set<uint>(this.BytePtr + 108, value);



        }






        /// <summary>
        /// Unlike the other layouts in this namespace, bitIdx defaults to 0, so a buffer that
        /// starts with the table can be passed alone.
        /// </summary>
        public ProductDescrTableV01(Memory<byte> underlying, int bitIdx = 0)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            // The header shares bitIdx, so it begins at offset 0 of the table.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
#pragma warning disable CS8603 // Possible null reference return.
            // ArrayWrapper takes a bit position, so bitIdx is added to 192 (byte 24); with bitIdx
            // 8 the signature would start at bit 200, byte 25.
            this.sw_signature_ = new(192 + bitIdx, underlying, 16);
#pragma warning restore CS8603 // Possible null reference return.
#pragma warning disable CS8603 // Possible null reference return.
            // 800 bits = 100 bytes, just past memmap_size (98 + 2); the same bitIdx shift applies
            // as for sw_signature.
            this.reserved_ = new(800 + bitIdx, underlying, 8);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Bit 0 of a new zero-filled 112-byte array, so every field and both arrays read 0 until
        /// set.
        /// </summary>
        public ProductDescrTableV01()



            : this(new byte[ProductDescrTableV01.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
