/*
 * Lays out the 36-byte TestChaskey request: a 4-byte CynotoHeader, then two arrays of four 32-bit
 * words named key and data. All three views share one Memory. Filling key and data therefore
 * writes straight into the packet bytes. PrettyPrint lists header, key, then data.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * Just a test [36/36]
    */
    public class CynotoRequestTestChaskey_Data : StructWrapper
    {
        public const int SizeBits = 288;
        public const int SizeBytes = 36;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public ArrayWrapper<uint> key { get; }
        public ArrayWrapper<uint> data { get; }

        public CynotoRequestTestChaskey_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
            // ArrayWrapper offsets are in bits. Bit 32 skips the header, and four uints take bits
            // 32 to 159.
            key = new(32 + bitIdx, underlying, [4]);
            // 160 = 32 + 4 × 32, so data follows key without a gap and ends at bit 287, giving
            // SizeBits = 288.
            data = new(160 + bitIdx, underlying, [4]);
        }

        public CynotoRequestTestChaskey_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoRequestTestChaskey_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            sb.AppendLine($"{prefix}key: # uint");
            sb.AppendLine($"{key.PrettyPrint(indent + 2, hex)}");

            sb.AppendLine($"{prefix}data: # uint");
            sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
    };
}
