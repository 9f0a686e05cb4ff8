/*
 * Typed view of the 4-byte WriteYaml answer, consisting of a single CynotoHeader over shared
 * memory. Reads and writes through header land in the buffer passed to the constructor.
 * PrettyPrint emits one labelled header block.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * Write a YAML config file to MCU flash [4/4]
    */
    public class CynotoAnswerWriteYaml_Data : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }

        public CynotoAnswerWriteYaml_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // bitIdx lets this struct sit inside a larger buffer. The header simply begins where
            // the struct begins.
            header = new(underlying, bitIdx);
        }

        public CynotoAnswerWriteYaml_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoAnswerWriteYaml_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
    };
}
