/*
 * Maps an 84-byte radio debug record onto a shared byte buffer. Scalar properties read and write
 * fixed byte offsets from BytePtr on every access. The arrays and the two CANDbg children are
 * wrappers built once in the constructor over the same memory, placed by bit offset. Nothing is
 * cached, so a write through any property or child shows up at once in every other view of that
 * buffer. PrettyPrint walks the fields in layout order and hands each nested part to its own
 * PrettyPrint with two more spaces of indent.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioDbg : StructWrapper
    {
        /// <summary>
        /// 672 bits is 84 bytes. SizeBytesLocal passes the byte count to StructWrapper, and the
        /// parameterless constructor allocates exactly that many bytes.
        /// </summary>
        public const int SizeBits = 672;
        public const int SizeBytes = 84;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// Scalar offsets are relative to BytePtr, so this record can sit anywhere inside a larger
        /// buffer. The first three counters sit back to back at bytes 0, 2 and 4.
        /// </summary>
        public ushort rx_packets
        {
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set<ushort>(BytePtr, value);
        }
        public ushort rx_SFDs
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }
        public ushort tx_packets
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }
        public ArrayWrapper<byte> pad1 { get; }
        public ArrayWrapper<uint> test32 { get; }
        public ArrayWrapper<ushort> test16 { get; }
        public uint index
        {
            get => Underlying.Get<uint>(BytePtr + 56);
            set => Underlying.Set<uint>(BytePtr + 56, value);
        }
        /// <summary>
        /// This is a signed 8-bit value. In hex mode PrettyPrint formats the sbyte with X2, so -1
        /// appears as 0xFF rather than with a minus sign.
        /// </summary>
        public sbyte last_packet_rssi
        {
            get => Underlying.Get<sbyte>(BytePtr + 60);
            set => Underlying.Set<sbyte>(BytePtr + 60, value);
        }
        public byte last_packet_crc_info
        {
            get => Underlying.Span[BytePtr + 61];
            set => Underlying.Span[BytePtr + 61] = value;
        }
        public ArrayWrapper<byte> pad2 { get; }
        /// <summary>
        /// The three 32-bit counters at bytes 64, 68 and 72 follow pad2 with no gap.
        /// </summary>
        public uint rx_bad_pkt_len1_counter
        {
            get => Underlying.Get<uint>(BytePtr + 64);
            set => Underlying.Set<uint>(BytePtr + 64, value);
        }
        public uint rx_bad_pkt_len2_counter
        {
            get => Underlying.Get<uint>(BytePtr + 68);
            set => Underlying.Set<uint>(BytePtr + 68, value);
        }
        public uint rx_bad_hw_crc_counter
        {
            get => Underlying.Get<uint>(BytePtr + 72);
            set => Underlying.Set<uint>(BytePtr + 72, value);
        }
        public CANDbg can1 { get; }
        public CANDbg can2 { get; }
        /// <summary>
        /// Each child gets an absolute bit position: its local bit offset plus bitIdx. For example,
        /// pad1 at bit 48 is byte 6, right after tx_packets at bytes 4–5. test32 at bit 64 holds
        /// eight uints (bytes 8–39), and test16 at bit 320 holds eight ushorts (bytes 40–55), so
        /// index starts at byte 56.
        /// </summary>
        public RadioDbg(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            pad1 = new ArrayWrapper<byte>(48 + bitIdx, underlying, 2);
            test32 = new ArrayWrapper<uint>(64 + bitIdx, underlying, 8);
            test16 = new ArrayWrapper<ushort>(320 + bitIdx, underlying, 8);
            // pad2 at bit 496 is byte 62. Its two bytes cover the gap between last_packet_crc_info
            // at byte 61 and the first counter at byte 64.
            pad2 = new ArrayWrapper<byte>(496 + bitIdx, underlying, 2);
            // can1 starts at bit 608 (byte 76), right after rx_bad_hw_crc_counter at bytes 72–75.
            // can2 starts 24 bits later, at bit 632 (byte 79).
            can1 = new CANDbg(underlying, 608 + bitIdx);
            can2 = new CANDbg(underlying, 632 + bitIdx);
        }
        /// <summary>
        /// Wraps the caller's array without copying it, so setters write straight into that array.
        /// The record starts at its first byte.
        /// </summary>
        public RadioDbg(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Uses a zero-filled buffer of exactly SizeBytes, so every field reads 0 until it is set.
        /// </summary>
        public RadioDbg() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
        /// <summary>
        /// Each scalar line is the indented name padded to 40 columns, then the value left-aligned
        /// in 30 columns, then a '# type' tag. Hex mode zero-pads to the field's width, so
        /// rx_packets = 10 prints as 0x000A.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sIndt = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat((sIndt + "rx_packets:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rx_packets:X4}" : this.rx_packets);
            sb.AppendFormat((sIndt + "rx_SFDs:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rx_SFDs:X4}" : this.rx_SFDs);
            sb.AppendFormat((sIndt + "tx_packets:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.tx_packets:X4}" : this.tx_packets);
            sb.AppendLine($"{sIndt}pad1: # byte");
            sb.AppendLine($"{this.pad1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{sIndt}test32: # uint");
            sb.AppendLine($"{this.test32.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{sIndt}test16: # ushort");
            sb.AppendLine($"{this.test16.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((sIndt + "index:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.index:X8}" : this.index);
            sb.AppendFormat((sIndt + "last_packet_rssi:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{this.last_packet_rssi:X2}" : this.last_packet_rssi);
            sb.AppendFormat((sIndt + "last_packet_crc_info:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.last_packet_crc_info:X2}" : this.last_packet_crc_info);
            sb.AppendLine($"{sIndt}pad2: # byte");
            sb.AppendLine($"{this.pad2.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((sIndt + "rx_bad_pkt_len1_counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.rx_bad_pkt_len1_counter:X8}" : this.rx_bad_pkt_len1_counter);
            sb.AppendFormat((sIndt + "rx_bad_pkt_len2_counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.rx_bad_pkt_len2_counter:X8}" : this.rx_bad_pkt_len2_counter);
            sb.AppendFormat((sIndt + "rx_bad_hw_crc_counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.rx_bad_hw_crc_counter:X8}" : this.rx_bad_hw_crc_counter);
            sb.AppendLine($"{sIndt}can1: # CANDbg");
            sb.AppendLine($"{this.can1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{sIndt}can2: # CANDbg");
            sb.AppendLine($"{this.can2.PrettyPrint(indent + 2, hex)}");
            // Removes '\n' characters from both ends of the text, including the one that ends the
            // last field line written above.
            return sb.ToString().Trim('\n');
        }
    }
}
