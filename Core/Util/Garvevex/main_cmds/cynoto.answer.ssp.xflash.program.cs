/*
 * Program answer for command 0x2006 that carries only a header. It owns one data object and points
 * both Header and PktData at it. Its constructor writes the header's length and command, so a new
 * instance already has both filled in.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoAnswerSSP_XFlashProgram
        : Util.Structs.CynotoAnsBase
    {
        public const String NAME = "SSP_XFlashProgram";
        public const UInt16 ID = 0x2006;

        /// <summary>
        /// Replacing Data through its setter swaps the whole buffer. Header and PktData then follow
        /// the new object, but that object's length and command are not rewritten.
        /// </summary>
        CynotoAnswerSSP_XFlashProgram_Data Data_ = new CynotoAnswerSSP_XFlashProgram_Data();

        public override String Name => NAME;
        public override UInt16 Id => ID;
        public CynotoAnswerSSP_XFlashProgram_Data Data { get { return Data_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashProgram_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashProgram::Data()' is null."); } set { (Data_) = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashProgram_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashProgram::Data()' to null."); } }
        public override CynotoHeader Header { get { return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashProgram::Header()' is null."); } }
        protected override Util.StructWrapper PktData { get { return Data; } }

        public CynotoAnswerSSP_XFlashProgram()
        {
            // The Byte cast drops any size bits above 255. This data's SizeBytes is 4, which fits.
            this.Data.header.length = (Byte) this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }
}
