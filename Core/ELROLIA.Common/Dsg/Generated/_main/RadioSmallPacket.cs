/*
 * Maps an 18-byte radio packet in place on the caller's Memory: four single-byte header fields,
 * two 16-bit fields, a nested payload wrapper, a 16-bit shash and a 3-byte crc array. The layout
 * is packed, so offsets do not follow natural alignment. PrettyPrint lists the fields in byte
 * order and recurses into payload and crc.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioSmallPacket : StructWrapper
    {
        public const int SizeBits = 144;
        public const int SizeBytes = 18;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        public byte pkt_length
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }
        public byte flags
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public byte node_idx_rpt_info
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public byte radio_frame
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }
        public ushort memories
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }
        public ushort unsafe_or_rpt_data
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
        }
        /// <summary>
        /// Starts at bit 64 (byte 8) and, since shash begins at byte 13, covers 5 bytes.
        /// </summary>
        public RadioSmallPacketPayload pl { get; }
        public ushort shash
        {
            // Byte 13 is odd: shash sits directly after the 5-byte payload with no padding and
            // spans bytes 13 to 14.
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 13);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 13, value);
        }
        /// <summary>
        /// Bit 120 is byte 15, and three bytes take the packet to byte 17, the last of its 18.
        /// </summary>
        public ArrayWrapper<byte> crc { get; }
        public RadioSmallPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // These offsets are in bits, unlike the byte offsets in the getters; bit 64 is byte 8,
            // right after unsafe_or_rpt_data at bytes 6 to 7.
            pl = new RadioSmallPacketPayload(underlying, bitIdx +64 );
            crc = new ArrayWrapper<byte>(bitIdx + 120, underlying, [3]);
        }

        public RadioSmallPacket(byte[] data) : this(data.AsMemory(), 0) { }
        /// <summary>
        /// Allocates a zeroed 18-byte packet, so every field reads 0 until set.
        /// </summary>
        public RadioSmallPacket() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat($"{indentString}pkt_length:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pkt_length:X2}" : pkt_length);
            sb.AppendFormat($"{indentString}flags:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : flags);
            sb.AppendFormat($"{indentString}node_idx_rpt_info:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{node_idx_rpt_info:X2}" : node_idx_rpt_info);
            sb.AppendFormat($"{indentString}radio_frame:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_frame:X2}" : radio_frame);
            // memories and unsafe_or_rpt_data are u16 and print with four hex digits, so 258
            // prints as 0x0102.
            sb.AppendFormat($"{indentString}memories:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{memories:X4}" : memories);
            sb.AppendFormat($"{indentString}unsafe_or_rpt_data:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{unsafe_or_rpt_data:X4}" : unsafe_or_rpt_data);
            sb.AppendLine($"{indentString}pl: # RadioSmallPacketPayload");
            sb.AppendLine($"{pl.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat($"{indentString}shash:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{shash:X4}" : shash);
            sb.AppendLine($"{indentString}crc: # byte");
            sb.AppendLine($"{crc.PrettyPrint(indent + 2, hex)}");
            // Trims '\n' at both ends so the dump nests inside a parent's output.
            return sb.ToString().Trim('\n');
        }
    }
}
