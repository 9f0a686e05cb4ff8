/*
 * Typed view of the 12-byte WriteYaml request, which holds only a CynotoHeaderReqExtended over
 * shared memory. Like the other header-only structs, all content is set through header.
 * PrettyPrint prints that single nested block.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * Write a YAML config file to MCU flash [12/12]
    */
    public class CynotoRequestWriteYaml_Data : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderReqExtended header { get; }

        public CynotoRequestWriteYaml_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The header covers bits 0 to 95 relative to bitIdx, matching SizeBits = 96, so no
            // payload bytes remain.
            header = new(underlying, bitIdx);
        }

        public CynotoRequestWriteYaml_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoRequestWriteYaml_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
    };
}
