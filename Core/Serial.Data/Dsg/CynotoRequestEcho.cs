/*
 * Models the Echo request packet as an object that owns one CynotoRequestEcho_Data view, a header
 * with no payload. The constructor writes length and command 4 into that header. Header, Data and
 * PktData all read through data_, so they always agree on one buffer. The ID and name match
 * CynotoAnswerEcho.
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



    /// Cynoto packet structure with <see cref="CynotoRequestEcho_Data"/>, 



    /// original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdEcho_Data { 



    ///     SCynotoHeader Header;



    /// } __PACKED_ATTR CmdEcho_Data;



    /// ]]></code>



    /// </summary>



    public class CynotoRequestEcho : CynotoReqBase



    {







        /// <summary>
        /// Same string as CynotoAnswerEcho.NAME.
        /// </summary>
        public const string NAME = "Echo";



        /// <summary>
        /// Shared with CynotoAnswerEcho.ID.
        /// </summary>
        public const ushort ID = 4;











        public override string Name {  get => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestEcho::Name()' is null."); }



        public override ushort Id { get => ID; }





        /// <summary>
        /// Goes through Data on each call, so it reflects a replaced view.
        /// </summary>
        public override CynotoHeader Header  { get => this.Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestEcho::Header()' is null."); }






        


        /// <summary>
        /// Set before any constructor body runs, so Data is ready when the constructor stamps the
        /// header.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private CynotoRequestEcho_Data data_ = new CynotoRequestEcho_Data();



        /// <summary>



        /// <see cref="CynotoRequestEcho_Data"/>



        /// </summary>



        public CynotoRequestEcho_Data Data { 



            get => this.data_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestEcho_Data Serial.Data.Dsg.CynotoRequestEcho::Data()' is null."); 



            // A replacement view keeps its own header bytes; nothing here rewrites length or cmd.
            set => this.data_ = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestEcho_Data Serial.Data.Dsg.CynotoRequestEcho::Data()' to null."); 



        }











        /// <summary>
        /// Gives the base class the current view; the whole body is the header.
        /// </summary>
        protected override StructWrapper PktData => this.Data;





        public CynotoRequestEcho()



        {



            // The (byte) cast keeps only the low eight bits of Size, so the length field cannot
            // exceed 255.
            this.Data.header.length = (byte)this.Data.Size;



            // Stamps 4 so that a new Echo request identifies its command by itself.
            this.Data.header.cmd = ID;



        }





    }



}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
