/*
 * Wraps a 4-byte buffer that holds nothing but a CynotoHeader, giving the program answer its
 * payload layout. PrettyPrint prints only that header, indented under a label.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoAnswerSSP_XFlashProgram_Data : Util.StructWrapper
    {
        public const Int32 SizeBits = 0x00000020;
        public const Int32 SizeBytes = 0x00000004;

        readonly CynotoHeader header_;
        /// <summary>
        /// Returns the literal 4, equal to SizeBytes, so there is no room for fields past the
        /// header.
        /// </summary>
        protected override Int32 SizeBytesLocal { get { return 0x00000004; } }

        public CynotoHeader header { get { return header_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashProgram_Data::header()' is null."); } }

        public CynotoAnswerSSP_XFlashProgram_Data(Memory<Byte> underlying, Int32 bitIdx)
            : base(underlying, bitIdx)
        {
            // The header is laid over the same memory at the same bit index, so writing header
            // fields changes this structure's own bytes.
            this.header_ = new CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// The default instance gets a zeroed 4-byte array at bit 0, so the header reads as zero
        /// until the owning answer sets it.
        /// </summary>
        public CynotoAnswerSSP_XFlashProgram_Data() : this(new byte[SizeBytes], 0) { }

        #region Object
        public override String PrettyPrint(Int32 indent = 0, Boolean hex = false)
        {
            String indt = new String(' ', indent);
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@$"{indt}header: # CynotoHeader");
            sb.AppendLine(@$"{header.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
        #endregion
    }
}
