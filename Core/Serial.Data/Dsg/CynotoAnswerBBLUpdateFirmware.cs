/*
 * Models the command-32 answer packet as an object that owns one
 * CynotoAnswerBBLUpdateFirmware_Data view, which by default sits over a new 4-byte buffer. The
 * constructor writes the packet length and command number into that view's header. Header, Data
 * and PktData all read through the single data_ field, so the base class and callers always see
 * the same bytes. Assigning Data swaps in another view as a whole.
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



    /// Cynoto packet structure with <see cref="CynotoAnswerBBLUpdateFirmware_Data"/>, 



    /// original definition is:



    /// <code><![CDATA[



    /// typedef struct BBLUpdateFirmware_AnsData {         



    ///     SCynotoHeader Header;



    /// } __PACKED_ATTR BBLUpdateFirmware_AnsData;



    /// ]]></code>



    /// </summary>



    public class CynotoAnswerBBLUpdateFirmware : CynotoAnsBase



    {







        /// <summary>
        /// Same name string as the matching request, but the ID below differs from the request's
        /// 33.
        /// </summary>
        public const string NAME = "BBLUpdateFirmware";



        public const ushort ID = 32;











        public override string Name {  get => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware::Name()' is null."); }



        public override ushort Id { get => ID; }
        


        


        /// <summary>
        /// Instance field initializers run before the base constructor, so data_ already holds a
        /// view when the base constructor or this constructor body touches Data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private CynotoAnswerBBLUpdateFirmware_Data data_ = new CynotoAnswerBBLUpdateFirmware_Data();



        /// <summary>



        /// <see cref="CynotoAnswerBBLUpdateFirmware_Data"/>



        /// </summary>



        public CynotoAnswerBBLUpdateFirmware_Data Data { 



            get => this.data_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware_Data Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware::Data()' is null."); 



            // A replacement view keeps whatever length and cmd bytes its buffer already holds,
            // because only the constructor stamps them.
            set => this.data_ = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware_Data Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware::Data()' to null."); 



        }






        /// <summary>
        /// Reads through Data on each call, so after Data is replaced it returns the new view's
        /// header.
        /// </summary>
        public override CynotoHeader Header  { get => this.Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerBBLUpdateFirmware::Header()' is null."); }











        /// <summary>
        /// Hands the current view to the base class, which then works on the same buffer as Data.
        /// </summary>
        protected override StructWrapper PktData => this.Data;





        public CynotoAnswerBBLUpdateFirmware()



        {



            // The (byte) cast keeps only the low eight bits of Size, so the length field can
            // describe at most 255 bytes.
            this.Data.header.length = (byte)this.Data.Size;



            // Stamps 32 so that a freshly built answer carries its command number without help
            // from the caller.
            this.Data.header.cmd = ID;



        }





    }



}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
