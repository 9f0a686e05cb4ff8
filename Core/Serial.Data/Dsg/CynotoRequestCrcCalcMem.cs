/*
 * Models the CalcCrcMem request packet as an object that owns one CynotoRequestCalcCrcMem_Data
 * view. That view holds a plain header plus crc_type, addr and length. It derives from
 * CynotoReqBase and exposes a plain CynotoHeader, and the constructor stamps length and command 20
 * into it. Header, Data and PktData all read through data_, so the base class and callers share
 * one buffer. The answer class uses the same ID and name.
 */
using System.Diagnostics;

using Serial.Data.Structs;

using System.Runtime.CompilerServices;

using System;

using Util;



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member





namespace Serial.Data.Dsg



{



    /// <summary>



    /// Cynoto packet structure with <see cref="CynotoRequestCalcCrcMem_Data"/>, 



    /// original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdCalcCrcMem_Data { 



    ///     SCynotoHeader Header; 



    ///     u8 crc_type;      



    ///     u32 addr;



    ///     u16 length;



    /// } __PACKED_ATTR CmdCalcCrcMem_Data;    



    /// ]]></code>



    /// </summary>



    public class CynotoRequestCalcCrcMem : CynotoReqBase



    {







        /// <summary>
        /// Same string as CynotoAnswerCalcCrcMem.NAME.
        /// </summary>
        public const string NAME = "CalcCrcMem";



        /// <summary>
        /// Shared with CynotoAnswerCalcCrcMem.ID, so the class type, not the ID, tells the two
        /// directions apart.
        /// </summary>
        public const ushort ID = 20;











        public override string Name {  get => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestCalcCrcMem::Name()' is null."); }



        public override ushort Id { get => ID; }





        /// <summary>
        /// Reads through Data on every call and so follows a replaced view.
        /// </summary>
        public override CynotoHeader Header  { get => this.Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestCalcCrcMem::Header()' is null."); }






        


        /// <summary>
        /// The field initializer runs before the base constructor, so Data already holds a view
        /// during construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private CynotoRequestCalcCrcMem_Data data_ = new CynotoRequestCalcCrcMem_Data();



        /// <summary>



        /// <see cref="CynotoRequestCalcCrcMem_Data"/>



        /// </summary>



        public CynotoRequestCalcCrcMem_Data Data { 



            get => this.data_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestCalcCrcMem_Data Serial.Data.Dsg.CynotoRequestCalcCrcMem::Data()' is null."); 



            // A view assigned later keeps its own header bytes; length and cmd are written only by
            // the constructor.
            set => this.data_ = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestCalcCrcMem_Data Serial.Data.Dsg.CynotoRequestCalcCrcMem::Data()' to null."); 



        }











        /// <summary>
        /// Gives the base class the current view, whose payload fields follow the header in the
        /// same buffer.
        /// </summary>
        protected override StructWrapper PktData => this.Data;





        /// <summary>
        /// crc_type, addr and length stay zero here; callers set them after construction.
        /// </summary>
        public CynotoRequestCalcCrcMem()



        {



            // The (byte) cast keeps the low eight bits of Size, so the length field can hold at
            // most 255.
            this.Data.header.length = (byte)this.Data.Size;



            // Writes 20 into the header so a new request names its command without help from the
            // caller.
            this.Data.header.cmd = ID;



        }





    }



}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
