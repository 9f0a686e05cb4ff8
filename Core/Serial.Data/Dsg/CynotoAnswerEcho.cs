/*
 * Models the Echo answer packet as an object that owns one CynotoAnswerEcho_Data view, a header
 * with no payload. The constructor writes length and command number 4 into that header. Header,
 * Data and PktData all read through data_, so they stay on one shared buffer. The ID and name
 * match CynotoRequestEcho.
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



    /// Cynoto packet structure with <see cref="CynotoAnswerEcho_Data"/>, 



    /// original definition is:



    /// <code><![CDATA[



    /// typedef struct CmdEcho_Data {     



    ///     SCynotoHeader Header;



    /// } __PACKED_ATTR CmdEcho_Data;



    /// ]]></code>



    /// </summary>



    public class CynotoAnswerEcho : CynotoAnsBase



    {







        /// <summary>
        /// Same string as CynotoRequestEcho.NAME.
        /// </summary>
        public const string NAME = "Echo";



        /// <summary>
        /// Shared with CynotoRequestEcho, so the ID alone does not tell request from answer.
        /// </summary>
        public const ushort ID = 4;











        public override string Name {  get => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerEcho::Name()' is null."); }



        public override ushort Id { get => ID; }
        


        


        /// <summary>
        /// Set by a field initializer, which runs before any constructor body, so the constructor
        /// below can use Data straight away.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private CynotoAnswerEcho_Data data_ = new CynotoAnswerEcho_Data();



        /// <summary>



        /// <see cref="CynotoAnswerEcho_Data"/>



        /// </summary>



        public CynotoAnswerEcho_Data Data { 



            get => this.data_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerEcho_Data Serial.Data.Dsg.CynotoAnswerEcho::Data()' is null."); 



            // A view assigned after construction keeps its own header bytes; nothing here rewrites
            // length or cmd.
            set => this.data_ = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerEcho_Data Serial.Data.Dsg.CynotoAnswerEcho::Data()' to null."); 



        }






        /// <summary>
        /// Reads through Data on each call, so it follows any replaced view.
        /// </summary>
        public override CynotoHeader Header  { get => this.Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerEcho::Header()' is null."); }











        /// <summary>
        /// Gives the base class the current view; the packet body is just the header.
        /// </summary>
        protected override StructWrapper PktData => this.Data;





        public CynotoAnswerEcho()



        {



            // The (byte) cast keeps the low eight bits of Size, so the length field cannot exceed
            // 255.
            this.Data.header.length = (byte)this.Data.Size;



            // Stamps 4 so that a new Echo answer identifies its command without help from the
            // caller.
            this.Data.header.cmd = ID;



        }





    }



}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
