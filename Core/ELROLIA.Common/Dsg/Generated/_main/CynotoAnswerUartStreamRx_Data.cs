/*
 * Maps the 12-byte UartStreamRx answer onto a shared buffer: a 4-byte CynotoHeader followed by an
 * index, a mode, and two timing values. Each property reads or writes the bytes at BytePtr plus a
 * fixed offset on every access. The data therefore lives only in Underlying, and wrappers over the
 * same memory see the same values.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * UART stream RX [12/12]
    */
    public class CynotoAnswerUartStreamRx_Data : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        /// <summary>
        /// Single-byte fields index the span directly. Wider fields go through Get/Set from
        /// ByteArrayExtensions.
        /// </summary>
        public byte uart_idx { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
        public byte mode { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
        public ushort min_time_between_packets_us { get => Underlying.Get<ushort>(BytePtr + 6); set => Underlying.Set<ushort>(BytePtr + 6, value); }
        /// <summary>
        /// The layout adds up to the declared size: 4 header + 1 + 1 + 2 + 4 = 12 bytes, with
        /// separation_time_us in bytes 8 to 11.
        /// </summary>
        public uint separation_time_us { get => Underlying.Get<uint>(BytePtr + 8); set => Underlying.Set<uint>(BytePtr + 8, value); }

        public CynotoAnswerUartStreamRx_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }

        public CynotoAnswerUartStreamRx_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoAnswerUartStreamRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // With hex false, the raw number goes to AppendFormat. With hex true, a zero-padded
            // "0x" string takes its place. Either way it is left-aligned in the 30-wide column.
            sb.AppendFormat((prefix + "uart_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{uart_idx:X2}" : uart_idx);
            sb.AppendFormat((prefix + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{mode:X2}" : mode);
            sb.AppendFormat((prefix + "min_time_between_packets_us:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{min_time_between_packets_us:X4}" : min_time_between_packets_us);
            sb.AppendFormat((prefix + "separation_time_us:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{separation_time_us:X8}" : separation_time_us);

            // Only '\n' characters at the two ends are removed; the inner line breaks stay.
            return sb.ToString().Trim('\n');
        }
    };
}
