/*
 * Maps the command-32 answer layout, which is only a header, onto a byte buffer. The header view
 * starts at the wrapper's own bit index and spans all 4 bytes. The parameterless constructor
 * allocates its own zeroed array. The other constructor views caller memory, so writes through
 * header change the caller's buffer.
 */
using System.Diagnostics;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// Cynoto packet layout class with CynotoAnswer for packet cmd :<see cref="CynotoAnswerBBLUpdateFirmware.ID"/>, 



    /// original type <see cref="BBLUpdateFirmware_AnsData"/>, original definition is:



    /// <code><![CDATA[



    /// typedef struct BBLUpdateFirmware_AnsData {         



    ///     SCynotoHeader Header;



    /// } __PACKED_ATTR BBLUpdateFirmware_AnsData;



    /// ]]></code>



    /// </summary>



    public partial class CynotoAnswerBBLUpdateFirmware_Data : StructWrapper



    {      





        /// <summary>
        /// Must stay SizeBytes times 8 (4 × 8 = 32); change both together.
        /// </summary>
        public const int SizeBits = 4 * 8;



        public const int SizeBytes = 4;





        /// <summary>
        /// Gives the base class the 4-byte extent of this layout.
        /// </summary>
        protected override int SizeBytesLocal => CynotoAnswerBBLUpdateFirmware_Data.SizeBytes;





        /// <summary>
        /// A view over the same memory as this wrapper, not a copy of the header bytes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private readonly CynotoHeader header_;



        



        public CynotoHeader header  => this.header_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware_Data::header()' is null.");











        /// <summary>
        /// bitIdx is where the struct begins inside underlying; passing it unchanged places the
        /// header at offset 0 of the struct.
        /// </summary>
        public CynotoAnswerBBLUpdateFirmware_Data(Memory<byte> underlying, int bitIdx)



            : base(underlying, bitIdx)



        {



#pragma warning disable CS8603 // Possible null reference return.
            this.header_ = new(underlying, bitIdx);
#pragma warning restore CS8603 // Possible null reference return.
        }










        /// <summary>
        /// Bit 0 of a new array, which C# fills with zeros, so every header field reads 0 until
        /// set.
        /// </summary>
        public CynotoAnswerBBLUpdateFirmware_Data()



            : this(new byte[CynotoAnswerBBLUpdateFirmware_Data.SizeBytes], 0)



        {





        }





    }

}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
