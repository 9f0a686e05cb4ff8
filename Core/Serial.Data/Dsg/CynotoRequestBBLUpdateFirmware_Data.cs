/*
 * Maps the 31-byte command-33 request onto a byte buffer. The 12-byte extended header fills
 * offsets 0 to 11, followed by three single bytes and four 32-bit fields. The layout is packed, so
 * the 32-bit fields sit at offsets 15, 19, 23 and 27 with no alignment padding. Every accessor
 * reads or writes the shared Memory<byte> directly at BytePtr plus a fixed offset, and the header
 * view shares that memory.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// Cynoto packet layout class with CynotoRequest for packet cmd :<see cref="CynotoRequestBBLUpdateFirmware.ID"/>, 



    /// original type <see cref="SCmdBBLUpdateFirmwareData"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct SCmdBBLUpdateFirmwareData {



    ///     SCynotoHeaderExtended Header;



    ///     #define BBL_UF_FLAG_GO_TO_APP   (1 << 0)



    ///     #define BBL_UF_FLAG_GO_TO_BBL   (1 << 1)



    ///     #define BBL_UF_FLAG_CHK_CRC     (1 << 7)



    ///     u8 cpu;



    ///     u8 flags;



    ///     u8 pad_val;



    ///     #define BBL_UF_RST_MAGIC_APP     0xAC3487FD      



    ///     #define BBL_UF_RST_MAGIC_BBL     0x609F3174



    ///     #define BBL_UF_RST_MAGIC_RST     0xA53816BC



    ///     u32 reset_magic;



    ///     // packet data



    ///     u32 flash_addr;



    ///     .



    ///     .



    ///     u32 length;



    ///     u32 data_crc;



    /// } __PACKED_ATTR SCmdBBLUpdateFirmwareData;



    /// ]]></code>



    /// </summary>



    public partial class CynotoRequestBBLUpdateFirmware_Data : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (31 × 8 = 248).
        /// </summary>
        public const int SizeBits = 31 * 8;



        public const int SizeBytes = 31;





        /// <summary>
        /// 31 = 12 header + 3 single bytes + 4 × 4-byte fields.
        /// </summary>
        protected override int SizeBytesLocal => CynotoRequestBBLUpdateFirmware_Data.SizeBytes;





        /// <summary>
        /// Views the same memory as this wrapper, starting at its bit index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly CynotoHeaderReqExtended header_;



        



        public CynotoHeaderReqExtended header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware_Data::header()' is null.");






        /// <summary>
        /// Offset 12 is the first byte after the 12-byte extended header.
        /// </summary>
        public byte cpu {



            get => this.Underlying.Span[this.BytePtr + 12];



            set => this.Underlying.Span[this.BytePtr + 12] = value;



        }











        /// <summary>
        /// Stored as one byte at offset 13 and exposed as BBL_UF_FLAGS.
        /// </summary>
        public BBL_UF_FLAGS flags {



            // C# enum casts do not check their value, so any byte, including bit combinations the
            // enum does not name, comes back as-is.
            get => (BBL_UF_FLAGS)this.Underlying.Get<byte>(this.BytePtr + 13);



            // The (byte) cast keeps only the low eight bits of the enum value.
            set => this.Underlying.Set<byte>(this.BytePtr + 13, (byte)value);



        }











        /// <summary>
        /// Offset 14, the last single-byte field before the 32-bit fields.
        /// </summary>
        public byte pad_val {



            get => this.Underlying.Span[this.BytePtr + 14];



            set => this.Underlying.Span[this.BytePtr + 14] = value;



        }











        /// <summary>
        /// Occupies bytes 15 to 18, which is unaligned because the layout is packed.
        /// </summary>
        public RESET_MAGIC_TYPE reset_magic {



            // Any 32-bit value is returned as RESET_MAGIC_TYPE, whether or not the enum names it,
            // since enum casts are unchecked.
            get => (RESET_MAGIC_TYPE)this.Underlying.Get<uint>(this.BytePtr + 15);



            set => this.Underlying.Set<uint>(this.BytePtr + 15, (uint)value);



        }











        /// <summary>
        /// Bytes 19 to 22, directly after reset_magic.
        /// </summary>
        public uint flash_addr {



            get => this.Underlying.Get<uint>(this.BytePtr + 19);



            set => this.Underlying.Set<uint>(this.BytePtr + 19, value);



        }











        /// <summary>
        /// Bytes 23 to 26; this is a payload field, separate from the header's own length field.
        /// </summary>
        public uint length {



            get => this.Underlying.Get<uint>(this.BytePtr + 23);



            set => this.Underlying.Set<uint>(this.BytePtr + 23, value);



        }











        /// <summary>
        /// Bytes 27 to 30, the last four bytes: 27 + 4 = 31, equal to SizeBytes.
        /// </summary>
        public uint data_crc {



            get => this.Underlying.Get<uint>(this.BytePtr + 27);



            set => this.Underlying.Set<uint>(this.BytePtr + 27, value);



        }






        /// <summary>
        /// bitIdx marks where the struct begins in underlying; the header receives the same index,
        /// so it occupies offsets 0 to 11.
        /// </summary>
        public CynotoRequestBBLUpdateFirmware_Data(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Uses bit 0 of a new zero-filled 31-byte array, so every field reads 0 until set.
        /// </summary>
        public CynotoRequestBBLUpdateFirmware_Data()



            : this(new byte[CynotoRequestBBLUpdateFirmware_Data.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
