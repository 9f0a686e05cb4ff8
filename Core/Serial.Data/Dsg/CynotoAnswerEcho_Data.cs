/*
 * Maps the Echo answer layout, a 4-byte header with no payload, onto a byte buffer. The header
 * view starts at the wrapper's bit index, so it covers the whole struct. The parameterless
 * constructor allocates its own zeroed buffer. The other constructor writes into caller memory.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// Cynoto packet layout class with CynotoAnswer for packet cmd :<see cref="CynotoAnswerEcho.ID"/>, 



    /// original type <see cref="CmdEcho_Data"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdEcho_Data {     



    ///     SCynotoHeader Header;



    /// } __PACKED_ATTR CmdEcho_Data;



    /// ]]></code>



    /// </summary>



    public partial class CynotoAnswerEcho_Data : StructWrapper



    {      





        /// <summary>
        /// Kept equal to SizeBytes times 8 (4 × 8 = 32).
        /// </summary>
        public const int SizeBits = 4 * 8;



        public const int SizeBytes = 4;





        /// <summary>
        /// Reports the 4-byte extent to the base class.
        /// </summary>
        protected override int SizeBytesLocal => CynotoAnswerEcho_Data.SizeBytes;





        /// <summary>
        /// Views the same memory as this wrapper, not a private copy.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly CynotoHeader header_;



        



        public CynotoHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerEcho_Data::header()' is null.");











        /// <summary>
        /// The header is given the same bitIdx, so it starts at offset 0 and spans every byte of
        /// the layout.
        /// </summary>
        public CynotoAnswerEcho_Data(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// A new array is zero-filled, so the header reads all zeros until written.
        /// </summary>
        public CynotoAnswerEcho_Data()



            : this(new byte[CynotoAnswerEcho_Data.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
