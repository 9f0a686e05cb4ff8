/*
 * Lays out the 20-byte TestChaskey answer as a 4-byte CynotoHeader followed by an array of four
 * 32-bit words. Both sub-views sit on the wrapper's memory, so nothing is copied. PrettyPrint
 * prints the header first, then the array, each indented two more spaces.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * Just a test [20/20]
    */
    public class CynotoAnswerTestChaskey_Data : StructWrapper
    {
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public ArrayWrapper<uint> chaskey { get; }

        public CynotoAnswerTestChaskey_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
            // ArrayWrapper takes a bit offset, not a byte offset. The 32 skips the header, and
            // four uint elements fill bits 32 to 159, which gives SizeBits = 160.
            chaskey = new(32 + bitIdx, underlying, [4]);
        }

        public CynotoAnswerTestChaskey_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoAnswerTestChaskey_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            sb.AppendLine($"{prefix}chaskey: # uint");
            sb.AppendLine($"{chaskey.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
    };
}
