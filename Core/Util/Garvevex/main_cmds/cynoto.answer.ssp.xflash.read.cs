/*
 * Pairs the read answer's name and ID with one data buffer. Header and PktData both resolve
 * through Data. The constructor writes the buffer's size and the ID into that extended header, so
 * a new answer carries them without further calls.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    /// <summary>
    /// Read answer with command 0x2009. It uses the extended answer header, so Header is a
    /// CynotoHeaderAnsExtended.
    /// </summary>
    public class CynotoAnswerSSP_XFlashRead
        : Util.Structs.CynotoAnsBaseExt
    {
        public const String NAME = "SSP_XFlashRead";
        /// <summary>
        /// The matching read request uses 0x2008, and this answer uses the next value.
        /// </summary>
        public const UInt16 ID = 0x2009;

        CynotoAnswerSSP_XFlashRead_Data Data_ = new CynotoAnswerSSP_XFlashRead_Data();

        public override String Name => NAME;
        public override UInt16 Id => ID;
        /// <summary>
        /// Assigning a new data object replaces the buffer that Header and PktData use. The
        /// constructor's length and command writes are not repeated for it.
        /// </summary>
        public CynotoAnswerSSP_XFlashRead_Data Data { get { return Data_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashRead_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashRead::Data()' is null."); } set { (Data_) = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashRead_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashRead::Data()' to null."); } }
        public override CynotoHeaderAnsExtended Header { get { return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashRead::Header()' is null."); } }
        protected override Util.StructWrapper PktData { get { return Data; } }

        public CynotoAnswerSSP_XFlashRead()
        {
            // The size is cast to Byte. This data is 8 bytes, well under 256.
            this.Data.header.length = (Byte) this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }
}
