/*
 * Gives a typed view of the 4-byte SetMem answer, which holds only a CynotoHeader. The header is
 * built over the same memory and bit position as this wrapper, so writes through it go straight
 * into the caller's buffer. PrettyPrint nests the header's own dump two spaces deeper.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerSetMem ********** */
    /**
     * Get/set memory [4/4], idx: 23
    */
    public class CynotoAnswerSetMem_Data : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }

        public CynotoAnswerSetMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }

        public CynotoAnswerSetMem_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoAnswerSetMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // Trim removes the '\n' characters that AppendLine leaves at the ends, so a parent
            // dump can append this text without blank lines.
            return sb.ToString().Trim('\n');
        }
    };
}
