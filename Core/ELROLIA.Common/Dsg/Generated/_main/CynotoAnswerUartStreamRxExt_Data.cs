/*
 * Maps the 27-byte unsolicited UART RX answer onto a shared buffer. The layout is an 8-byte
 * CynotoHeaderAnsExtended, then a byte index, a 16-bit count and two 64-bit timestamps. The scalar
 * properties cache nothing: each get or set touches the buffer at BytePtr plus a fixed offset, so
 * two wrappers over the same memory see each other's writes.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * UART stream RX unsolicited response [27/27]
    */
    public class CynotoAnswerUartStreamRxExt_Data : StructWrapper
    {
        public const int SizeBits = 216;
        public const int SizeBytes = 27;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderAnsExtended header { get; }
        /// <summary>
        /// The payload starts at byte 8 because the extended answer header takes bytes 0 to 7 of
        /// this struct.
        /// </summary>
        public byte uart_idx { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
        public ushort left_in_fifo { get => Underlying.Get<ushort>(BytePtr + 9); set => Underlying.Set<ushort>(BytePtr + 9, value); }
        /// <summary>
        /// Fields are packed with no alignment padding. 8 + 1 + 2 puts this ulong at byte 11, the
        /// next one at 19, and the last byte at 26, which matches SizeBytes = 27.
        /// </summary>
        public ulong ts_first_byte_us { get => Underlying.Get<ulong>(BytePtr + 11); set => Underlying.Set<ulong>(BytePtr + 11, value); }
        public ulong ts_last_byte_us { get => Underlying.Get<ulong>(BytePtr + 19); set => Underlying.Set<ulong>(BytePtr + 19, value); }

        public CynotoAnswerUartStreamRxExt_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }

        public CynotoAnswerUartStreamRxExt_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoAnswerUartStreamRxExt_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // The label is padded to column 40 and the value is left-aligned in 30 characters,
            // followed by the wire type tag. In hex mode the digit count matches the field width:
            // X2 for a byte, X4 for a ushort, X16 for a ulong.
            sb.AppendFormat((prefix + "uart_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{uart_idx:X2}" : uart_idx);
            sb.AppendFormat((prefix + "left_in_fifo:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{left_in_fifo:X4}" : left_in_fifo);
            sb.AppendFormat((prefix + "ts_first_byte_us:").PadRight(40) + "{0,-30} # u64\n", hex ? $"0x{ts_first_byte_us:X16}" : ts_first_byte_us);
            sb.AppendFormat((prefix + "ts_last_byte_us:").PadRight(40) + "{0,-30} # u64\n", hex ? $"0x{ts_last_byte_us:X16}" : ts_last_byte_us);

            // Trimming '\n' drops the final newline from the last AppendFormat, so the caller
            // decides the line breaks.
            return sb.ToString().Trim('\n');
        }
    };
}
