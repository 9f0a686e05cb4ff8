using System;
using System.Linq;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /* Structure documentation from Dalsavel.0.doc:
     *   CYNOTO_RESPONSE_READMEM: cynoto_header_ext_t header (5 bytes)
     *   followed by up to SMALL_BUF_SIZE_BYTES of memory data
     */
    public class CynotoAnswerReadMem_Data : StructWrapper
    {
        public CynotoHeaderAnsExtended header { get; }

        // Size: 5 header + up to SMALL_BUF_SIZE_BYTES data
        // For the Data wrapper, total is typically 8 bytes
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        /// <summary>
        /// Returns the literal 8, equal to SizeBytes (64 / 8).
        /// </summary>
        protected override int SizeBytesLocal => 8;
        public CynotoAnswerReadMem_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // The extended header starts at this struct's own bitIdx.
            header = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }
        /// <summary>
        /// The default 8-byte zero buffer holds only the fixed part; memory data after the header
        /// is not exposed by this wrapper.
        /// </summary>
        public CynotoAnswerReadMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override String PrettyPrint(int indent = 0, bool hex = false)
        {
            string padding = new string(' ', indent);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine($"{padding}header: # CynotoHeaderAnsExtended");
            builder.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");

            return builder.ToString().Trim('\n');
        }
    }
}
