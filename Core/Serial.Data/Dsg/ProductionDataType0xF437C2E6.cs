/*
 * Maps the 24-byte ProductionDataType0xF437C2E6 struct onto a byte buffer. A 12-byte
 * ProductionDataHeader comes first, then id_code at 12, two single-byte product numbers at 16 and
 * 17, a 2-byte pad array at 18, and crc at 20. Scalar accessors use byte offsets from BytePtr,
 * while the header and pad views are placed by bit index in the constructor. All of them share one
 * Memory<byte>. Compared with ProductionDataType0xE6F437C2, the four extra bytes push crc from
 * offset 16 to 20.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// generated from type <see cref="ProductionDataType0xF437C2E6"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct ProductionDataType0xF437C2E6 {



    ///     ProductionDataHeader header;



    ///     u32 id_code;



    ///     u8 product_sub_nr;



    ///     u8 product_main_nr;



    ///     u8 pad[2];



    ///     u32 crc;



    ///} __PACKED_ATTR ProductionDataType0xF437C2E6;



    /// ]]></code>



    /// </summary>



    public partial class ProductionDataType0xF437C2E6 : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (24 × 8 = 192).
        /// </summary>
        public const int SizeBits = 24 * 8;



        public const int SizeBytes = 24;





        /// <summary>
        /// 24 = 12 header + 4 id_code + 2 product bytes + 2 pad + 4 crc.
        /// </summary>
        protected override int SizeBytesLocal => ProductionDataType0xF437C2E6.SizeBytes;





        /// <summary>
        /// Shares this wrapper's memory and bit index, so it spans offsets 0 to 11.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly ProductionDataHeader header_;



        



        public ProductionDataHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.ProductionDataHeader Serial.Data.Dsg.ProductionDataType0xF437C2E6::header()' is null.");






        /// <summary>
        /// Bytes 12 to 15, directly after the header.
        /// </summary>
        public uint id_code {



            get => this.Underlying.Get<uint>(this.BytePtr + 12);



            set => this.Underlying.Set<uint>(this.BytePtr + 12, value);



        }











        /// <summary>
        /// One raw byte at offset 16; the matching main number follows at 17.
        /// </summary>
        public byte product_sub_nr {



            get => this.Underlying.Span[this.BytePtr + 16];



            set => this.Underlying.Span[this.BytePtr + 16] = value;



        }











        /// <summary>
        /// Offset 17, the last byte before the pad array.
        /// </summary>
        public byte product_main_nr {



            get => this.Underlying.Span[this.BytePtr + 17];



            set => this.Underlying.Span[this.BytePtr + 17] = value;



        }






        /// <summary>
        /// Placed by bit index in the constructor: bit 144 is byte 18, and its 2 elements fill
        /// bytes 18 and 19.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly ArrayWrapper<byte> pad_;



        



        /// <summary>
        /// A live view into the buffer, so pad bytes can be read or set like any other field.
        /// </summary>
        public ArrayWrapper<byte> pad  => this.pad_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.ProductionDataType0xF437C2E6::pad()' is null.");











        /// <summary>
        /// Bytes 20 to 23: the pad at 18 to 19 keeps this 32-bit field 4-byte aligned relative to
        /// the struct start.
        /// </summary>
        public uint crc {



            get => this.Underlying.Get<uint>(this.BytePtr + 20);



            set => this.Underlying.Set<uint>(this.BytePtr + 20, value);



        }






        /// <summary>
        /// The header takes the same bitIdx, so it begins at offset 0 of the struct.
        /// </summary>
        public ProductionDataType0xF437C2E6(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
#pragma warning disable CS8603 // Possible null reference return.
            // ArrayWrapper takes a bit position, so 144 + bitIdx is byte 18 of the struct; with
            // bitIdx 16 it would be bit 160, byte 20 of the buffer.
            this.pad_ = new(144 + bitIdx, underlying, 2);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Bit 0 of a new zero-filled 24-byte array, so every field, the pad included, reads 0
        /// until set.
        /// </summary>
        public ProductionDataType0xF437C2E6()



            : this(new byte[ProductionDataType0xF437C2E6.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
