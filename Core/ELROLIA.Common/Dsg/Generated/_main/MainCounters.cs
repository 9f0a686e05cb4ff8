/*
 * Exposes a 20-byte record as named properties that read and write a shared Memory<byte> buffer in
 * place, at fixed byte offsets from BytePtr. Two u32 fields sit at bytes 0 and 4, and nine
 * single-byte fields follow at bytes 8 through 16. A two-element byte array, pad, comes after
 * them. Nothing is copied out: every getter reads the buffer at call time, and every setter
 * changes it for anyone else holding the same memory. PrettyPrint walks the fields in layout
 * order, renders one aligned line per scalar, and hands the pad array to its own printer.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MainCounters : StructWrapper
    {
        /// <summary>
        /// SizeBits is eight times SizeBytes, and SizeBytesLocal passes SizeBytes to the base type
        /// so it knows the extent of this record.
        /// </summary>
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal => MainCounters.SizeBytes;

        public uint tick_1kHz
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public uint ftick_16kHz
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public byte ftick_mux_16kHz
        {
            // A single byte is indexed straight out of the span instead of going through Get<T>,
            // so the offset here is the exact byte that changes.
            get => Underlying.Span[BytePtr + 8];
            set => Underlying.Span[BytePtr + 8] = value;
        }
        public byte ftick_idx_16kHz
        {
            get => Underlying.Span[BytePtr + 9];
            set => Underlying.Span[BytePtr + 9] = value;
        }
        public byte radio_frame
        {
            get => Underlying.Span[BytePtr + 10];
            set => Underlying.Span[BytePtr + 10] = value;
        }
        public byte old_radio_channel_select
        {
            get => Underlying.Span[BytePtr + 11];
            set => Underlying.Span[BytePtr + 11] = value;
        }
        public byte ms_in_radio_frame_1kHz
        {
            get => Underlying.Span[BytePtr + 12];
            set => Underlying.Span[BytePtr + 12] = value;
        }
        public byte ms_in_radio_slot_1kHz
        {
            get => Underlying.Span[BytePtr + 13];
            set => Underlying.Span[BytePtr + 13] = value;
        }
        public byte slot
        {
            get => Underlying.Span[BytePtr + 14];
            set => Underlying.Span[BytePtr + 14] = value;
        }
        public byte slot_delay1
        {
            get => Underlying.Span[BytePtr + 15];
            set => Underlying.Span[BytePtr + 15] = value;
        }
        public byte slot_delay2
        {
            get => Underlying.Span[BytePtr + 16];
            set => Underlying.Span[BytePtr + 16] = value;
        }

        public ArrayWrapper<byte> pad { get; }

        public MainCounters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            // The first argument is a bit position: 136 bits is byte 17, just after slot_delay2 at
            // byte 16. Adding bitIdx keeps the position relative to where this record starts, so a
            // MainCounters placed at bit 800 puts pad at bit 936.
            pad = new ArrayWrapper<byte>(136 + bitIdx, underlying, 2);
        }
        /// <summary>
        /// Wraps the caller's array without copying it, starting at bit 0, so property writes land
        /// in that array.
        /// </summary>
        public MainCounters(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a fresh zeroed 20-byte buffer, so every field reads 0 until it is set.
        /// </summary>
        public MainCounters() : this(new Memory<byte>(new byte[MainCounters.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            // The indent and label are padded to 40 columns, and the value is left-aligned in 30.
            // Hex width follows the field size, X8 for u32 and X2 for u8, so a tick_1kHz of 1000
            // prints as 0x000003E8, or as 1000 without hex.
            sb.AppendFormat((padStr + "tick_1kHz:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.tick_1kHz:X8}" : this.tick_1kHz);
            sb.AppendFormat((padStr + "ftick_16kHz:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.ftick_16kHz:X8}" : this.ftick_16kHz);
            sb.AppendFormat((padStr + "ftick_mux_16kHz:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.ftick_mux_16kHz:X2}" : this.ftick_mux_16kHz);
            sb.AppendFormat((padStr + "ftick_idx_16kHz:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.ftick_idx_16kHz:X2}" : this.ftick_idx_16kHz);
            sb.AppendFormat((padStr + "radio_frame:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.radio_frame:X2}" : this.radio_frame);
            sb.AppendFormat((padStr + "old_radio_channel_select:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.old_radio_channel_select:X2}" : this.old_radio_channel_select);
            sb.AppendFormat((padStr + "ms_in_radio_frame_1kHz:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.ms_in_radio_frame_1kHz:X2}" : this.ms_in_radio_frame_1kHz);
            sb.AppendFormat((padStr + "ms_in_radio_slot_1kHz:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.ms_in_radio_slot_1kHz:X2}" : this.ms_in_radio_slot_1kHz);
            sb.AppendFormat((padStr + "slot:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.slot:X2}" : this.slot);
            sb.AppendFormat((padStr + "slot_delay1:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.slot_delay1:X2}" : this.slot_delay1);
            sb.AppendFormat((padStr + "slot_delay2:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.slot_delay2:X2}" : this.slot_delay2);
            sb.AppendLine($"{padStr}pad: # byte");
            // The array prints two spaces deeper, under the header line written just above it.
            sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");
            // Trim('\n') drops the trailing newline so a caller nesting this text decides its own
            // line breaks.
            return sb.ToString().Trim('\n');
        }
    }
}
