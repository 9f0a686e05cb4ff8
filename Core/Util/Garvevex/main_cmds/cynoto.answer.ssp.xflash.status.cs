/*
 * Status answer for command 0x2004 with a single data object. Header and PktData both read through
 * Data. The constructor writes the data's size and the command ID into the header, so a freshly
 * built answer already identifies itself.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoAnswerSSP_XFlashStatus
        : Util.Structs.CynotoAnsBase
    {
        public const String NAME = "SSP_XFlashStatus";
        /// <summary>
        /// Same value as CynotoRequestSSP_XFlashStatus.ID, so Id alone does not tell this answer
        /// from that request; the class type does.
        /// </summary>
        public const UInt16 ID = 0x2004;

        CynotoAnswerSSP_XFlashStatus_Data Data_ = new CynotoAnswerSSP_XFlashStatus_Data();

        public override String Name => NAME;
        public override UInt16 Id => ID;
        /// <summary>
        /// A new data object set here is used by Header and PktData at once, but its length and
        /// command keep whatever that object already holds.
        /// </summary>
        public CynotoAnswerSSP_XFlashStatus_Data Data { get { return Data_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashStatus_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashStatus::Data()' is null."); } set { (Data_) = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashStatus_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashStatus::Data()' to null."); } }
        public override CynotoHeader Header { get { return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashStatus::Header()' is null."); } }
        protected override Util.StructWrapper PktData { get { return Data; } }

        public CynotoAnswerSSP_XFlashStatus()
        {
            // The Byte cast keeps only the low eight bits of Data.Size. SizeBytes here is 8.
            this.Data.header.length = (Byte) this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }
}
