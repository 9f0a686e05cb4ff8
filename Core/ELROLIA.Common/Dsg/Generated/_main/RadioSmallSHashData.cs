/*
 * Maps a 16-byte record holding the flags, node_idx_rpt_info, radio_frame, payload, memories and
 * unsafe_or_rpt_data fields also found in RadioSmallPacket, plus a leading 32-bit
 * radio_frame_upper, but in a different order and without pkt_length, shash or crc. Because the
 * offsets differ between the two types, data has to move between them field by field, not as one
 * block copy.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioSmallSHashData : StructWrapper
    {
        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        /// <summary>
        /// Fills bytes 0 to 3, so the single-byte fields follow at 4, 5 and 6.
        /// </summary>
        public uint radio_frame_upper
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 0);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 0, value);
        }
        public byte flags
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }
        public byte node_idx_rpt_info
        {
            get => Underlying.Span[BytePtr + 5];
            set => Underlying.Span[BytePtr + 5] = value;
        }
        public byte radio_frame
        {
            get => Underlying.Span[BytePtr + 6];
            set => Underlying.Span[BytePtr + 6] = value;
        }
        /// <summary>
        /// Built at bit 56 (byte 7), directly after radio_frame; memories at byte 12 leaves it 5
        /// bytes, the same span it has in RadioSmallPacket.
        /// </summary>
        public RadioSmallPacketPayload payload { get; }
        public ushort memories
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 12);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 12, value);
        }
        /// <summary>
        /// Bytes 14 to 15 end the record exactly at its 16-byte size.
        /// </summary>
        public ushort unsafe_or_rpt_data
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 14);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 14, value);
        }
        public RadioSmallSHashData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            payload = new RadioSmallPacketPayload(underlying, bitIdx +56 );
        }

        /// <summary>
        /// Wraps the array in place at bit 0, with no copy.
        /// </summary>
        public RadioSmallSHashData(byte[] data) : this(data.AsMemory(), 0) { }
        public RadioSmallSHashData() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            // With hex set, radio_frame_upper prints with eight hex digits, so 1 prints as
            // 0x00000001.
            sb.AppendFormat($"{indentString}radio_frame_upper:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{radio_frame_upper:X8}" : radio_frame_upper);
            sb.AppendFormat($"{indentString}flags:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : flags);
            sb.AppendFormat($"{indentString}node_idx_rpt_info:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{node_idx_rpt_info:X2}" : node_idx_rpt_info);
            sb.AppendFormat($"{indentString}radio_frame:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_frame:X2}" : radio_frame);
            sb.AppendLine($"{indentString}payload: # RadioSmallPacketPayload");
            sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat($"{indentString}memories:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{memories:X4}" : memories);
            sb.AppendFormat($"{indentString}unsafe_or_rpt_data:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{unsafe_or_rpt_data:X4}" : unsafe_or_rpt_data);
            // Trims '\n' so the dump nests inside a parent's output.
            return sb.ToString().Trim('\n');
        }
    }
}
