using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    // Read memory area command answer data
    // Total size: 8 bytes minimum (header + data)
    // Bytes 0-4: cynoto_header_ext_t (cmd_id, seq_num, length, ret_code, current_file_id)
    // Bytes 5+: data (variable length depending on request)
    public class CynotoAnswerReadMemoryArea_Data : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        /// <summary>
        /// Fixed 8-byte view; data past the 5-byte header is not mapped to fields.
        /// </summary>
        protected override int SizeBytesLocal => 8;

        // Header (5 bytes at offset 0-4)
        public CynotoHeaderAnsExtended header { get; }

        public CynotoAnswerReadMemoryArea_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // The header shares the buffer starting at bitIdx.
            header = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }

        public CynotoAnswerReadMemoryArea_Data()
            : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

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
