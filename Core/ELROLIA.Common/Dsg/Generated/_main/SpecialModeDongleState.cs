/*
 * Maps a 12-byte state block of four scalars: a signed 32-bit can_rx_buf_ptr, the 16-bit
 * rx_buf_head and rx_buf_tail, and an enabled byte. There are no nested wrappers, so the
 * constructor only passes the buffer and bit index to the base class.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class SpecialModeDongleState : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        /// <summary>
        /// Stored as a signed int and tagged ptr32 in the dump; this class only reads and writes it
        /// as a 32-bit number.
        /// </summary>
        public int can_rx_buf_ptr
        {
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 0);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 0, value);
        }
        public ushort rx_buf_head
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }
        public ushort rx_buf_tail
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
        }
        /// <summary>
        /// Byte 8 holds the last field, and bytes 9 to 11 of the 12-byte size belong to no
        /// property.
        /// </summary>
        public byte enabled
        {
            get => Underlying.Span[BytePtr + 8];
            set => Underlying.Span[BytePtr + 8] = value;
        }
        public SpecialModeDongleState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps data at bit 0 without copying.
        /// </summary>
        public SpecialModeDongleState(byte[] data) : this(data.AsMemory(), 0) { }
        public SpecialModeDongleState() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            // Hex formatting of a signed int shows its two's-complement bits, so -1 prints as
            // 0xFFFFFFFF rather than with a minus sign.
            sb.AppendFormat($"{indentString}can_rx_buf_ptr:".PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{can_rx_buf_ptr:X8}" : can_rx_buf_ptr);
            sb.AppendFormat($"{indentString}rx_buf_head:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rx_buf_head:X4}" : rx_buf_head);
            sb.AppendFormat($"{indentString}rx_buf_tail:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rx_buf_tail:X4}" : rx_buf_tail);
            sb.AppendFormat($"{indentString}enabled:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{enabled:X2}" : enabled);
            return sb.ToString().Trim('\n');
        }
    }
}
