/*
 * Views a 184-byte radio receive buffer as a PreRadioPacketChaskey at bit 0, three filler bytes, a
 * status byte and a RadioPacket, all aliasing one Memory<byte>. PrettyPrint emits them in that
 * order as indented text.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common;

namespace ELROLIA.Common.Garvevex.Generated._main
{
    public class RadioRxTotalBuffer : StructWrapper
    {
        public const int SizeBits = 1472;
        public const int SizeBytes = 184;

        protected override int SizeBytesLocal => SizeBytes;

        public PreRadioPacketChaskey pre { get; }
        public ArrayWrapper<byte> pads { get; }
        public byte status
        {
            get => Underlying.Span[BytePtr + 55];
            set => Underlying.Span[BytePtr + 55] = value;
        }
        public RadioPacket packet { get; }


        public RadioRxTotalBuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            pre = new PreRadioPacketChaskey(underlying, bitIdx + 0);
            // pads covers bytes 52–54 from bit 416 and status is byte 55. So the header before
            // them spans at most 52 bytes, and packet begins at byte 56 (bit 448).
            pads = new ArrayWrapper<byte>(bitIdx + 416, underlying, 3);
            // The range from bit 448 to SizeBits 1472 leaves 1024 bits, so packet can span at most
            // 128 bytes.
            packet = new RadioPacket(underlying, bitIdx + 448);
        }
        public RadioRxTotalBuffer(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioRxTotalBuffer() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{pad}pre: # PreRadioPacketChaskey");
            sb.AppendLine($"{pre.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}pads: # byte");
            sb.AppendLine($"{pads.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "status:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{status:X2}" : (object)status);
            sb.AppendLine($"{pad}packet: # RadioPacket");
            sb.AppendLine($"{packet.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
