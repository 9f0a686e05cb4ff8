/*
 * Maps a 208-byte radio state block: a header copy at offset 0, packet counters and a tick count,
 * nested flash-info and diagnostic wrappers, transmit delay and failure counters, five single-byte
 * fields and a 2×64 byte array. Nested wrappers and arrays view the caller's Memory at a bit
 * offset, and scalars read at BytePtr plus a byte offset, so a change through any accessor shows
 * in every other view of the same buffer. PrettyPrint walks the fields in layout order.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioMisc_State : StructWrapper
    {
        public const int SizeBits = 1664;
        public const int SizeBytes = 208;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        /// <summary>
        /// Built at bitIdx with no offset; it covers bytes 0 to 7, up to rx_valid_pkts_count at
        /// byte 8.
        /// </summary>
        public RadioMisc_Header last_header_replied_to { get; }
        public ushort rx_valid_pkts_count
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 8);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 8, value);
        }
        public ushort rx_handled_pkts_count
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 10);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 10, value);
        }
        /// <summary>
        /// Occupies bytes 12 to 15, ending just before flash_info at byte 16.
        /// </summary>
        public uint fticks_since_last_rx
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value);
        }
        /// <summary>
        /// Starts at bit 128 (byte 16) and runs to byte 60, where radio_diagnostic starts, so it
        /// spans 44 bytes.
        /// </summary>
        public RadioMisc_FlashInfo flash_info { get; }
        /// <summary>
        /// Starts at bit 480 (byte 60); delay_tx_fticks at byte 64 leaves it 4 bytes.
        /// </summary>
        public RadioMisc_RadioDiagnostic radio_diagnostic { get; }
        public ushort delay_tx_fticks
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 64);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 64, value);
        }
        public ushort tx_failed_counter
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 66);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 66, value);
        }
        public uint last_replied_to_poll
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 68);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 68, value);
        }
        /// <summary>
        /// Bytes 72 to 76 hold five separate one-byte fields, read and written through
        /// Underlying.Span with no conversion.
        /// </summary>
        public byte enabled
        {
            get => Underlying.Span[BytePtr + 72];
            set => Underlying.Span[BytePtr + 72] = value;
        }
        public byte session_id
        {
            get => Underlying.Span[BytePtr + 73];
            set => Underlying.Span[BytePtr + 73] = value;
        }
        public byte want_tx
        {
            get => Underlying.Span[BytePtr + 74];
            set => Underlying.Span[BytePtr + 74] = value;
        }
        public byte want_set_channel
        {
            get => Underlying.Span[BytePtr + 75];
            set => Underlying.Span[BytePtr + 75] = value;
        }
        public byte in_fillbuffer_mode
        {
            get => Underlying.Span[BytePtr + 76];
            set => Underlying.Span[BytePtr + 76] = value;
        }
        /// <summary>
        /// Begins at bit 616 (byte 77), right after in_fillbuffer_mode; 2 × 64 = 128 byte entries
        /// reach byte 205, and the last 3 of the 208 bytes belong to no property.
        /// </summary>
        public ArrayWrapper<byte> fillbuffer_bitfield { get; }
        public RadioMisc_State(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            last_header_replied_to = new RadioMisc_Header(underlying, bitIdx);
            flash_info = new RadioMisc_FlashInfo(underlying, bitIdx +128 );
            radio_diagnostic = new RadioMisc_RadioDiagnostic(underlying, bitIdx +480 );
            // Bit offsets here must equal the scalar getters' byte offsets times 8 (for example
            // 616 = 77 × 8); moving one without the other makes fields overlap.
            fillbuffer_bitfield = new ArrayWrapper<byte>(bitIdx + 616, underlying, [2, 64]);
        }

        /// <summary>
        /// Wraps the given array without copying, so writes land in it.
        /// </summary>
        public RadioMisc_State(byte[] data) : this(data.AsMemory(), 0) { }
        public RadioMisc_State() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{indentString}last_header_replied_to: # RadioMisc_Header");
            sb.AppendLine($"{last_header_replied_to.PrettyPrint(indent + 2, hex)}");
            // Counters and ticks print in decimal, or as zero-padded hex when hex is set: a u16 of
            // 10 becomes 0x000A and a u32 of 10 becomes 0x0000000A.
            sb.AppendFormat($"{indentString}rx_valid_pkts_count:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rx_valid_pkts_count:X4}" : rx_valid_pkts_count);
            sb.AppendFormat($"{indentString}rx_handled_pkts_count:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rx_handled_pkts_count:X4}" : rx_handled_pkts_count);
            sb.AppendFormat($"{indentString}fticks_since_last_rx:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{fticks_since_last_rx:X8}" : fticks_since_last_rx);
            sb.AppendLine($"{indentString}flash_info: # RadioMisc_FlashInfo");
            sb.AppendLine($"{flash_info.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}radio_diagnostic: # RadioMisc_RadioDiagnostic");
            sb.AppendLine($"{radio_diagnostic.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat($"{indentString}delay_tx_fticks:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{delay_tx_fticks:X4}" : delay_tx_fticks);
            sb.AppendFormat($"{indentString}tx_failed_counter:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{tx_failed_counter:X4}" : tx_failed_counter);
            sb.AppendFormat($"{indentString}last_replied_to_poll:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{last_replied_to_poll:X8}" : last_replied_to_poll);
            sb.AppendFormat($"{indentString}enabled:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{enabled:X2}" : enabled);
            sb.AppendFormat($"{indentString}session_id:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{session_id:X2}" : session_id);
            sb.AppendFormat($"{indentString}want_tx:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{want_tx:X2}" : want_tx);
            sb.AppendFormat($"{indentString}want_set_channel:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{want_set_channel:X2}" : want_set_channel);
            sb.AppendFormat($"{indentString}in_fillbuffer_mode:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{in_fillbuffer_mode:X2}" : in_fillbuffer_mode);
            sb.AppendLine($"{indentString}fillbuffer_bitfield: # byte");
            sb.AppendLine($"{fillbuffer_bitfield.PrettyPrint(indent + 2, hex)}");
            // Trimming '\n' from both ends lets the parent embed this dump with AppendLine without
            // blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}
