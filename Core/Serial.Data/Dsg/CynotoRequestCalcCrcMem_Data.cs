/*
 * Maps the 11-byte CalcCrcMem request onto a byte buffer. A 4-byte header comes first, then
 * crc_type at byte 4, addr at bytes 5 to 8, and length at bytes 9 to 10. The layout is packed, so
 * addr and length sit at odd, unaligned offsets. Accessors go straight to the shared Memory<byte>
 * at BytePtr plus a fixed offset, and the header view shares that memory.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// Cynoto packet layout class with CynotoRequest for packet cmd :<see cref="CynotoRequestCalcCrcMem.ID"/>, 



    /// original type <see cref="CmdCalcCrcMem_Data"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdCalcCrcMem_Data { 



    ///     SCynotoHeader Header; 



    ///     u8 crc_type;      



    ///     u32 addr;



    ///     u16 length;



    /// } __PACKED_ATTR CmdCalcCrcMem_Data;    



    /// ]]></code>



    /// </summary>



    public partial class CynotoRequestCalcCrcMem_Data : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (11 × 8 = 88).
        /// </summary>
        public const int SizeBits = 11 * 8;



        public const int SizeBytes = 11;





        /// <summary>
        /// 11 = 4 header + 1 crc_type + 4 addr + 2 length.
        /// </summary>
        protected override int SizeBytesLocal => CynotoRequestCalcCrcMem_Data.SizeBytes;





        /// <summary>
        /// Shares this wrapper's memory and bit index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly CynotoHeader header_;



        



        public CynotoHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestCalcCrcMem_Data::header()' is null.");






        /// <summary>
        /// One raw byte at offset 4, right after the header; no range is checked here.
        /// </summary>
        public byte crc_type {



            get => this.Underlying.Span[this.BytePtr + 4];



            set => this.Underlying.Span[this.BytePtr + 4] = value;



        }











        /// <summary>
        /// Bytes 5 to 8; the packed layout puts this 32-bit value off any 4-byte boundary.
        /// </summary>
        public uint addr {



            get => this.Underlying.Get<uint>(this.BytePtr + 5);



            set => this.Underlying.Set<uint>(this.BytePtr + 5, value);



        }











        /// <summary>
        /// Only 16 bits, so values from 0 to 65535; larger values cannot be stored in this field.
        /// </summary>
        public ushort length {



            // Bytes 9 to 10, the last two bytes: 9 + 2 = 11, equal to SizeBytes.
            get => this.Underlying.Get<ushort>(this.BytePtr + 9);



            set => this.Underlying.Set<ushort>(this.BytePtr + 9, value);



        }






        /// <summary>
        /// The header gets the same bitIdx, so it starts at offset 0 of the struct.
        /// </summary>
        public CynotoRequestCalcCrcMem_Data(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Bit 0 of a new zero-filled 11-byte array, so every field starts at 0.
        /// </summary>
        public CynotoRequestCalcCrcMem_Data()



            : this(new byte[CynotoRequestCalcCrcMem_Data.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
