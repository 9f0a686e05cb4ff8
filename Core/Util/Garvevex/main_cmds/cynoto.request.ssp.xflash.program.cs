/*
 * Holds one data object whose extended request header and xf_addr make up the packet. Header and
 * PktData both resolve through Data. The constructor writes the data's size and the command ID
 * into that header, so a new request carries them before any other field is set.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    /// <summary>
    /// Request to program external flash, command 0x2007. It uses the extended request header, so
    /// Header is a CynotoHeaderReqExtended.
    /// </summary>
    public class CynotoRequestSSP_XFlashProgram
        : Util.Structs.CynotoReqBaseExt
    {
        public const String NAME = "SSP_XFlashProgram";
        /// <summary>
        /// The program answer class uses 0x2006, one below this request's value.
        /// </summary>
        public const UInt16 ID = 0x2007;

        CynotoRequestSSP_XFlashProgram_Data Data_ = new CynotoRequestSSP_XFlashProgram_Data();

        public override String Name => NAME;
        public override UInt16 Id => ID;
        public override CynotoHeaderReqExtended Header { get { return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashProgram::Header()' is null."); } }
        /// <summary>
        /// Setting a new data object redirects Header and PktData to it. The constructor's length
        /// and command writes do not carry over to the replacement.
        /// </summary>
        public CynotoRequestSSP_XFlashProgram_Data Data { get { return Data_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashProgram_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashProgram::Data()' is null."); } set { (Data_) = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashProgram_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashProgram::Data()' to null."); } }
        protected override Util.StructWrapper PktData { get { return Data; } }

        public CynotoRequestSSP_XFlashProgram()
        {
            // Data.Size is cast to Byte, so any size bits above 255 would be dropped. This data's
            // SizeBytes is 16.
            this.Data.header.length = (Byte) this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }
}
