/*
 * Maps the 8-byte CalcCrcMem answer onto a byte buffer: a 4-byte header at offset 0, then one
 * 32-bit crc. Both the header view and the crc accessor work directly on the shared Memory<byte>,
 * so reads and writes go straight to the buffer with no cached copy. Callers either pass an
 * existing buffer with a start bit index or let the parameterless constructor allocate 8 zeroed
 * bytes.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// Cynoto packet layout class with CynotoAnswer for packet cmd :<see cref="CynotoAnswerCalcCrcMem.ID"/>, 



    /// original type <see cref="CmdCalcCrcMem_Data"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdCalcCrcMem_Data {     



    ///     SCynotoHeader Header; 



    ///     u32 crc;



    /// } __PACKED_ATTR CmdCalcCrcMem_Data;    



    /// ]]></code>



    /// </summary>



    public partial class CynotoAnswerCalcCrcMem_Data : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (8 × 8 = 64).
        /// </summary>
        public const int SizeBits = 8 * 8;



        public const int SizeBytes = 8;





        /// <summary>
        /// Gives the base class the 8-byte extent, header plus crc.
        /// </summary>
        protected override int SizeBytesLocal => CynotoAnswerCalcCrcMem_Data.SizeBytes;





        /// <summary>
        /// Shares the underlying memory with this wrapper and starts at the same bit index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly CynotoHeader header_;



        



        public CynotoHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerCalcCrcMem_Data::header()' is null.");






        /// <summary>
        /// The value is read or written on every access; nothing is cached, so changes to the
        /// buffer show at once.
        /// </summary>
        public uint crc {



            // Offset 4 is the first byte after the 4-byte header; with the struct at byte 0 the
            // crc fills bytes 4 to 7, the last bytes of the 8-byte layout.
            get => this.Underlying.Get<uint>(this.BytePtr + 4);



            set => this.Underlying.Set<uint>(this.BytePtr + 4, value);



        }






        /// <summary>
        /// bitIdx marks where the struct starts inside underlying; the header is given the same
        /// index, so it begins at offset 0.
        /// </summary>
        public CynotoAnswerCalcCrcMem_Data(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Uses bit 0 of a new zero-filled 8-byte array, so crc and all header fields read 0 until
        /// set.
        /// </summary>
        public CynotoAnswerCalcCrcMem_Data()



            : this(new byte[CynotoAnswerCalcCrcMem_Data.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
