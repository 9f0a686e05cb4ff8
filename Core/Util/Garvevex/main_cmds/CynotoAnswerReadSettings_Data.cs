/*
 * Wraps the fixed 9-byte part of the read settings answer: an extended header at the start and
 * block_index in the last byte, both read and written directly in the supplied buffer.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    // Read settings command answer data
    // Response variable size - can be larger than 64 bytes
    // Total size: 9 bytes minimum
    public class CynotoAnswerReadSettings_Data : StructWrapper
    {
        public const int SizeBits = 72;
        public const int SizeBytes = 9;
        protected override int SizeBytesLocal => 9;

        public CynotoHeaderAnsExtended header { get; }

        // block_index: Index of the settings block read (u8 at offset 8)
        public byte block_index
        {
            // block_index is the byte at offset 8, the final byte of the 9-byte size.
            get => this.Underlying.Span[BytePtr + 8];
            set => this.Underlying.Span[BytePtr + 8] = value;
        }

        public CynotoAnswerReadSettings_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            header = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }

        /// <summary>
        /// Without a buffer, a zeroed 9-byte array starting at bit 0 is allocated.
        /// </summary>
        public CynotoAnswerReadSettings_Data()
            : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        public override String PrettyPrint(int indent = 0, bool hex = false)
        {
            string padding = new string(' ', indent);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine($"{padding}header: # CynotoHeaderAnsExtended");
            builder.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
            // In hex mode a block index of 5 prints as 0x05, otherwise as 5, left-aligned in 30
            // columns.
            builder.AppendFormat((padding + "block_index:").PadRight(40) + "{0,-30} # u8\n",
                hex ? $"0x{block_index:X2}" : block_index);

            return builder.ToString().Trim('\n');
        }
    }
}
