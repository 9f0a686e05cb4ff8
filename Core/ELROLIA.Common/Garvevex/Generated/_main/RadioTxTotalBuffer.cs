/*
 * Views a 184-byte radio transmit buffer with the same outer layout as RadioRxTotalBuffer: a
 * PreRadioPacketChaskey at bit 0 and a RadioPacket at bit 448. Bytes 52–55 go to four one-byte
 * fields instead of filler and status. Scalars read and write the shared Memory<byte> directly,
 * and the two nested wrappers are created once in the constructor. PrettyPrint lists the fields in
 * layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common;

namespace ELROLIA.Common.Garvevex.Generated._main
{
    public class RadioTxTotalBuffer : StructWrapper
    {
        public const int SizeBits = 1472;
        public const int SizeBytes = 184;

        protected override int SizeBytesLocal => SizeBytes;

        public PreRadioPacketChaskey pre { get; }
        /// <summary>
        /// radio_channel, cmd0_stx_on, cmd1_flush_tx and cmd2_tx_buf are four consecutive raw bytes
        /// at offsets 52–55, handled as plain bytes with no range check or conversion.
        /// </summary>
        public byte radio_channel
        {
            get => Underlying.Span[BytePtr + 52];
            set => Underlying.Span[BytePtr + 52] = value;
        }
        public byte cmd0_stx_on
        {
            get => Underlying.Span[BytePtr + 53];
            set => Underlying.Span[BytePtr + 53] = value;
        }
        public byte cmd1_flush_tx
        {
            get => Underlying.Span[BytePtr + 54];
            set => Underlying.Span[BytePtr + 54] = value;
        }
        public byte cmd2_tx_buf
        {
            get => Underlying.Span[BytePtr + 55];
            set => Underlying.Span[BytePtr + 55] = value;
        }
        public RadioPacket packet { get; }


        public RadioTxTotalBuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            pre = new PreRadioPacketChaskey(underlying, bitIdx + 0);
            // Bit 448 is byte 56, directly after cmd2_tx_buf, so the four command bytes sit
            // immediately before the packet.
            packet = new RadioPacket(underlying, bitIdx + 448);
        }
        /// <summary>
        /// Wraps the given array without copying, starting at bit 0, so every setter writes
        /// straight into data.
        /// </summary>
        public RadioTxTotalBuffer(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioTxTotalBuffer() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{pad}pre: # PreRadioPacketChaskey");
            sb.AppendLine($"{pre.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "radio_channel:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_channel:X2}" : (object)radio_channel);
            sb.AppendFormat((pad + "cmd0_stx_on:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cmd0_stx_on:X2}" : (object)cmd0_stx_on);
            sb.AppendFormat((pad + "cmd1_flush_tx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cmd1_flush_tx:X2}" : (object)cmd1_flush_tx);
            sb.AppendFormat((pad + "cmd2_tx_buf:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cmd2_tx_buf:X2}" : (object)cmd2_tx_buf);
            sb.AppendLine($"{pad}packet: # RadioPacket");
            sb.AppendLine($"{packet.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
