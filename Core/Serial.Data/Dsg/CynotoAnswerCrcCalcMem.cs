/*
 * Models the CalcCrcMem answer packet as an object that owns one CynotoAnswerCalcCrcMem_Data view,
 * which carries a header and a 32-bit crc. Its ID and name match CynotoRequestCalcCrcMem, so the
 * two directions share command number 20. The constructor stamps length and command into the
 * view's header. Header, Data and PktData all read through data_, so the base class sees whatever
 * view Data currently holds.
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



    /// Cynoto packet structure with <see cref="CynotoAnswerCalcCrcMem_Data"/>, 



    /// original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdCalcCrcMem_Data {     



    ///     SCynotoHeader Header; 



    ///     u32 crc;



    /// } __PACKED_ATTR CmdCalcCrcMem_Data;    



    /// ]]></code>



    /// </summary>



    public class CynotoAnswerCalcCrcMem : CynotoAnsBase



    {







        /// <summary>
        /// Identical to the request's name; the two classes differ by type, not by this string.
        /// </summary>
        public const string NAME = "CalcCrcMem";



        /// <summary>
        /// Same value as CynotoRequestCalcCrcMem.ID.
        /// </summary>
        public const ushort ID = 20;











        public override string Name {  get => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerCalcCrcMem::Name()' is null."); }



        public override ushort Id { get => ID; }
        


        


        /// <summary>
        /// Built before the base constructor runs, so Data never throws its null guard during
        /// construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private CynotoAnswerCalcCrcMem_Data data_ = new CynotoAnswerCalcCrcMem_Data();



        /// <summary>



        /// <see cref="CynotoAnswerCalcCrcMem_Data"/>



        /// </summary>



        public CynotoAnswerCalcCrcMem_Data Data { 



            get => this.data_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerCalcCrcMem_Data Serial.Data.Dsg.CynotoAnswerCalcCrcMem::Data()' is null."); 



            // Only the constructor sets header length and cmd; a view assigned here brings its own
            // header bytes unchanged.
            set => this.data_ = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerCalcCrcMem_Data Serial.Data.Dsg.CynotoAnswerCalcCrcMem::Data()' to null."); 



        }






        /// <summary>
        /// Goes through Data, so it always follows the view Data currently holds.
        /// </summary>
        public override CynotoHeader Header  { get => this.Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerCalcCrcMem::Header()' is null."); }











        /// <summary>
        /// Exposes the current view to the base class, which uses the same buffer as the crc
        /// accessor.
        /// </summary>
        protected override StructWrapper PktData => this.Data;





        public CynotoAnswerCalcCrcMem()



        {



            // Size comes from the data view; the (byte) cast drops everything above the low eight
            // bits, so the field can hold at most 255.
            this.Data.header.length = (byte)this.Data.Size;



            // Writes 20 into the header so a newly built answer names its command by itself.
            this.Data.header.cmd = ID;



        }





    }



}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
