/*
 * Lays out the status answer as a 4-byte header followed by a 32-bit status, both read and written
 * straight from the shared buffer. PrettyPrint prints the header block and then the status line.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoAnswerSSP_XFlashStatus_Data : Util.StructWrapper
    {
        public const Int32 SizeBits = 0x00000040;
        public const Int32 SizeBytes = 0x00000008;

        readonly CynotoHeader header_;
        protected override Int32 SizeBytesLocal { get { return 0x00000008; } }

        public CynotoHeader header { get { return header_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashStatus_Data::header()' is null."); } }
        /// <summary>
        /// The status sits right after the header, at 0x4 to 0x8, filling the 8 bytes of SizeBytes.
        /// </summary>
        public UInt32 status { get { return Underlying.Get<UInt32>(BytePtr + 0x00000004); } set { Underlying.Set<UInt32>(BytePtr + 0x00000004, value); } }

        public CynotoAnswerSSP_XFlashStatus_Data(Memory<Byte> underlying, Int32 bitIdx)
            : base(underlying, bitIdx)
        {
            // The header overlays the first bytes of the same memory at the same bit index.
            this.header_ = new CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// Creates a zeroed 8-byte buffer at bit 0, so status starts as 0.
        /// </summary>
        public CynotoAnswerSSP_XFlashStatus_Data() : this(new byte[SizeBytes], 0) { }

        #region Object
        public override String PrettyPrint(Int32 indent = 0, Boolean hex = false)
        {
            String indt = new String(' ', indent);
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@$"{indt}header: # CynotoHeader");
            sb.AppendLine(@$"{header.PrettyPrint(indent + 2, hex)}");
            // With hex, the status prints as eight hex digits: 1 gives 0x00000001. Without hex it
            // prints in decimal, left-aligned in 30 columns after a 40-column label.
            sb.AppendFormat((indt + "status:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{status:X8}" : (Object) status);

            return sb.ToString().Trim('\n');
        }
        #endregion
    }
}
