/*
 * Maps the 20-byte UartStreamRx request onto a shared buffer. The layout is a 4-byte CynotoHeader,
 * the same index, mode and timing fields as the answer at the same offsets, and a trailing 64-bit
 * when_to_auto_off. Each property reads or writes the buffer directly on every access.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * UART stream RX [20/20]
    */
    public class CynotoRequestUartStreamRx_Data : StructWrapper
    {
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        /// <summary>
        /// Offsets 4 to 11 match CynotoAnswerUartStreamRx_Data exactly, so the shared fields line
        /// up byte for byte between request and answer.
        /// </summary>
        public byte uart_idx { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
        public byte mode { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
        public ushort min_time_between_packets_us { get => Underlying.Get<ushort>(BytePtr + 6); set => Underlying.Set<ushort>(BytePtr + 6, value); }
        public uint separation_time_us { get => Underlying.Get<uint>(BytePtr + 8); set => Underlying.Set<uint>(BytePtr + 8, value); }
        /// <summary>
        /// The extra ulong sits at bytes 12 to 19: 4 + 1 + 1 + 2 + 4 = 12 as its start, and 12 + 8
        /// = 20 = SizeBytes.
        /// </summary>
        public ulong when_to_auto_off { get => Underlying.Get<ulong>(BytePtr + 12); set => Underlying.Set<ulong>(BytePtr + 12, value); }

        public CynotoRequestUartStreamRx_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }

        public CynotoRequestUartStreamRx_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoRequestUartStreamRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // Each field gets one line: the label padded to 40 columns, the value in a 30-wide
            // column, then the wire type. In hex mode the width follows the type, for example X16
            // for the u64 field.
            sb.AppendFormat((prefix + "uart_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{uart_idx:X2}" : uart_idx);
            sb.AppendFormat((prefix + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{mode:X2}" : mode);
            sb.AppendFormat((prefix + "min_time_between_packets_us:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{min_time_between_packets_us:X4}" : min_time_between_packets_us);
            sb.AppendFormat((prefix + "separation_time_us:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{separation_time_us:X8}" : separation_time_us);
            sb.AppendFormat((prefix + "when_to_auto_off:").PadRight(40) + "{0,-30} # u64\n", hex ? $"0x{when_to_auto_off:X16}" : when_to_auto_off);

            // The leading newline that would follow the header's dump is kept, because Trim only
            // removes '\n' at the two ends.
            return sb.ToString().Trim('\n');
        }
    };
}
