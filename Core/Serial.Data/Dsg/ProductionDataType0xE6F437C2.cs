/*
 * Maps the 20-byte ProductionDataType0xE6F437C2 struct onto a byte buffer. A 12-byte
 * ProductionDataHeader fills offsets 0 to 11, then id_code and crc follow as 32-bit fields at 12
 * and 16. The header view and both accessors work on the same Memory<byte>, so every read and
 * write hits the buffer directly. ProductionDataType0xF437C2E6 shares this header and id_code but
 * places its crc at 20.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// generated from type <see cref="ProductionDataType0xE6F437C2"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct ProductionDataType0xE6F437C2 {



    ///     ProductionDataHeader header;



    ///     u32 id_code;



    ///     u32 crc;



    ///} __PACKED_ATTR ProductionDataType0xE6F437C2;



    /// ]]></code>



    /// </summary>



    public partial class ProductionDataType0xE6F437C2 : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (20 × 8 = 160).
        /// </summary>
        public const int SizeBits = 20 * 8;



        public const int SizeBytes = 20;





        /// <summary>
        /// 20 = 12 header + 4 id_code + 4 crc.
        /// </summary>
        protected override int SizeBytesLocal => ProductionDataType0xE6F437C2.SizeBytes;





        /// <summary>
        /// Shares this wrapper's memory and bit index, so it covers offsets 0 to 11.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly ProductionDataHeader header_;



        



        public ProductionDataHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.ProductionDataHeader Serial.Data.Dsg.ProductionDataType0xE6F437C2::header()' is null.");






        /// <summary>
        /// Offset 12 is the first byte after the 12-byte header, the same place as id_code in
        /// ProductionDataType0xF437C2E6.
        /// </summary>
        public uint id_code {



            get => this.Underlying.Get<uint>(this.BytePtr + 12);



            set => this.Underlying.Set<uint>(this.BytePtr + 12, value);



        }











        /// <summary>
        /// Bytes 16 to 19, the end of the struct: 16 + 4 = 20.
        /// </summary>
        public uint crc {



            get => this.Underlying.Get<uint>(this.BytePtr + 16);



            set => this.Underlying.Set<uint>(this.BytePtr + 16, value);



        }






        /// <summary>
        /// bitIdx marks the struct's start inside underlying; the header gets the same index, so it
        /// begins at offset 0.
        /// </summary>
        public ProductionDataType0xE6F437C2(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Bit 0 of a new zero-filled 20-byte array, so all fields read 0 until set.
        /// </summary>
        public ProductionDataType0xE6F437C2()



            : this(new byte[ProductionDataType0xE6F437C2.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
