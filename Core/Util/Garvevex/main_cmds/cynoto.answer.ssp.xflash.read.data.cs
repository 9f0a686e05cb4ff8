/*
 * Gives the read answer an 8-byte layout made up only of the extended answer header. PrettyPrint
 * shows that header indented under its label.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoAnswerSSP_XFlashRead_Data : Util.StructWrapper
    {
        public const Int32 SizeBits = 0x00000040;
        public const Int32 SizeBytes = 0x00000008;

        /// <summary>
        /// Unlike the plain CynotoHeader used elsewhere here, this is the extended answer header.
        /// It fills all 8 bytes of SizeBytes, leaving no payload fields.
        /// </summary>
        readonly CynotoHeaderAnsExtended header_;
        protected override Int32 SizeBytesLocal { get { return 0x00000008; } }

        public CynotoHeaderAnsExtended header { get { return header_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashRead_Data::header()' is null."); } }

        public CynotoAnswerSSP_XFlashRead_Data(Memory<Byte> underlying, Int32 bitIdx)
            : base(underlying, bitIdx)
        {
            // Built on the caller's memory at the caller's bit index, so header fields write
            // straight into the structure's bytes.
            this.header_ = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }

        /// <summary>
        /// Starts from a zeroed 8-byte array at bit 0.
        /// </summary>
        public CynotoAnswerSSP_XFlashRead_Data() : this(new byte[SizeBytes], 0) { }

        #region Object
        public override String PrettyPrint(Int32 indent = 0, Boolean hex = false)
        {
            String indt = new String(' ', indent);
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@$"{indt}header: # CynotoHeaderAnsExtended");
            sb.AppendLine(@$"{header.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
        #endregion
    }
}
