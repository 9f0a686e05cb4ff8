/*
 * Reads and writes an 8-byte dongle state record directly in the caller's buffer: a 32-bit pointer
 * value at byte 0 and two 16-bit values at bytes 4 and 6. It has no nested structs, so the
 * constructor only passes the position to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Represents a CPP struct SpecialModeDongleState (8 bytes).
    /// </summary>
    public class SpecialModeDongleState : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => SizeBytes;

        //can_rx_buf_ptr; 32-bit pointer, sizeof(can_rx_buf_ptr) == 4 bytes
        public int can_rx_buf_ptr
        {
            // The pointer is kept as a signed int, so an address at or above 0x80000000 reads back
            // negative. The hex form in PrettyPrint still shows all 8 digits of its bit pattern.
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr, value);
        }
        //uint16_t rx_buf_head; sizeof(rx_buf_head) == 2 bytes
        public ushort rx_buf_head
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }
        //uint16_t rx_buf_tail; sizeof(rx_buf_tail) == 2 bytes
        public ushort rx_buf_tail
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
        }

        public SpecialModeDongleState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// The backing array is zeroed, so all three fields read 0 until they are set.
        /// </summary>
        public SpecialModeDongleState() : this(new byte[SizeBytes], 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var builder = new StringBuilder();
            builder.AppendFormat((pad + "can_rx_buf_ptr:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{can_rx_buf_ptr:X8}" : can_rx_buf_ptr);
            builder.AppendFormat((pad + "rx_buf_head:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rx_buf_head:X4}" : rx_buf_head);
            builder.AppendFormat((pad + "rx_buf_tail:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rx_buf_tail:X4}" : rx_buf_tail);
            return builder.ToString().Trim('\n')!;
        }

    }

}
