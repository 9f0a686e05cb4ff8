/*
 * Overlays three views on the same 184 bytes: the structured RadioRxTotalBuffer, a flat byte array
 * and a 32-bit word array. All three are built at the same bit offset, so a write through one is
 * seen by the others. PrettyPrint therefore shows the same bytes three times.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common;

namespace ELROLIA.Common.Garvevex.Generated._main
{
    public class RadioRxTotalBufferUnion : StructWrapper
    {
        public const int SizeBits = 1472;
        public const int SizeBytes = 184;

        protected override int SizeBytesLocal => SizeBytes;

        public RadioRxTotalBuffer b { get; }
        public ArrayWrapper<byte> u8 { get; }
        public ArrayWrapper<UInt32> u32 { get; }


        public RadioRxTotalBufferUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            b = new RadioRxTotalBuffer(underlying, bitIdx + 0);
            // Both arrays span the whole buffer: 184 bytes, or 46 words.
            u8 = new ArrayWrapper<byte>(bitIdx + 0, underlying, 184);
            // Word i covers bytes 4i to 4i+3. For example, u32[14] begins at byte 56 where
            // b.packet starts, and u8[55] is b.status.
            u32 = new ArrayWrapper<UInt32>(bitIdx + 0, underlying, 46);
        }
        public RadioRxTotalBufferUnion(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioRxTotalBufferUnion() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{pad}b: # RadioRxTotalBuffer");
            sb.AppendLine($"{b.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}u8: # byte");
            sb.AppendLine($"{u8.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}u32: # uint");
            sb.AppendLine($"{u32.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
