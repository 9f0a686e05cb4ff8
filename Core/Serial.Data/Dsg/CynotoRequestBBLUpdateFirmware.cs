/*
 * Models the command-33 request packet as an object that owns one
 * CynotoRequestBBLUpdateFirmware_Data view. Unlike the CalcCrcMem and Echo requests, it derives
 * from CynotoReqBaseExt and exposes a CynotoHeaderReqExtended. The constructor stamps the length
 * and command number into that extended header. Header, Data and PktData all read through data_,
 * so the base class and callers share the one buffer behind the payload fields. The matching
 * answer uses ID 32, not 33.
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



    /// Cynoto packet structure with <see cref="CynotoRequestBBLUpdateFirmware_Data"/>, 



    /// original definition is:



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



    public class CynotoRequestBBLUpdateFirmware : CynotoReqBaseExt



    {







        /// <summary>
        /// Same string as the answer class, whose ID is 32 rather than 33.
        /// </summary>
        public const string NAME = "BBLUpdateFirmware";



        /// <summary>
        /// Differs from CynotoAnswerBBLUpdateFirmware.ID (32), unlike the Echo and CalcCrcMem
        /// pairs, which share their IDs.
        /// </summary>
        public const ushort ID = 33;











        public override string Name {  get => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware::Name()' is null."); }



        public override ushort Id { get => ID; }





        /// <summary>
        /// Returns the extended header type, matching CynotoReqBaseExt; it reads through Data each
        /// call, so it tracks a replaced view.
        /// </summary>
        public override CynotoHeaderReqExtended Header  { get => this.Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware::Header()' is null."); }






        


        /// <summary>
        /// Initialized before the base constructor runs, so Data is usable throughout construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]



        private CynotoRequestBBLUpdateFirmware_Data data_ = new CynotoRequestBBLUpdateFirmware_Data();



        /// <summary>



        /// <see cref="CynotoRequestBBLUpdateFirmware_Data"/>



        /// </summary>



        public CynotoRequestBBLUpdateFirmware_Data Data { 



            get => this.data_ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware_Data Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware::Data()' is null."); 



            // A view assigned here keeps its own header bytes; only the constructor writes length
            // and cmd.
            set => this.data_ = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware_Data Serial.Data.Dsg.CynotoRequestBBLUpdateFirmware::Data()' to null."); 



        }











        /// <summary>
        /// Gives the base class the current view, which holds the header plus cpu, flags, pad_val,
        /// reset_magic, flash_addr, length and data_crc.
        /// </summary>
        protected override StructWrapper PktData => this.Data;





        /// <summary>
        /// Payload fields start at zero in the default view; callers fill them in after
        /// construction.
        /// </summary>
        public CynotoRequestBBLUpdateFirmware()



        {



            // Size comes from the data view; the (byte) cast keeps only the low eight bits, so the
            // field can hold at most 255.
            this.Data.header.length = (byte)this.Data.Size;



            // Stamps 33 into the extended header so a new request names its command by itself.
            this.Data.header.cmd = ID;



        }





    }



}



#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
