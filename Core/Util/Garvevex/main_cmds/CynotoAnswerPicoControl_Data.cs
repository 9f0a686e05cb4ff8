/*
 * Gives field-by-field read and write access to a 59-byte pico control answer laid over a
 * caller-supplied byte buffer, starting at a given bit index. The header, the scalar properties
 * and both array wrappers all read and write that same buffer, so a change through one is seen by
 * the others and by whoever owns the buffer. PrettyPrint renders the fields in layout order,
 * nesting the header and arrays two spaces deeper.
 */
using System;
using System.Text;
using Util;

namespace Util.Garvevex.main_cmds
{
    public class CynotoAnswerPicoControl_Data : StructWrapper
    {
        public CynotoHeader header { get; }

        public ushort relays
        {
            // relays sits right after the 4-byte header, at bytes 4-5.
            get => this.Underlying.Get<ushort>(BytePtr + 4);
            set => this.Underlying.Set<ushort>(BytePtr + 4, value);
        }

        public PICO_LED_MODE led_mode
        {
            // Stored as one raw byte; a value with no matching enum member still casts, and prints
            // as its number.
            get => (PICO_LED_MODE)this.Underlying.Get<byte>(BytePtr + 6);
            set => this.Underlying.Set<byte>(BytePtr + 6, (byte)value);
        }

        public byte pad0
        {
            get { return Underlying.Span[BytePtr + 7]; }
            set { Underlying.Span[BytePtr + 7] = value; }
        }

        public byte led_r
        {
            get { return Underlying.Span[BytePtr + 8]; }
            set { Underlying.Span[BytePtr + 8] = value; }
        }

        public byte led_g
        {
            get { return Underlying.Span[BytePtr + 9]; }
            set { Underlying.Span[BytePtr + 9] = value; }
        }

        public byte led_b
        {
            get { return Underlying.Span[BytePtr + 10]; }
            set { Underlying.Span[BytePtr + 10] = value; }
        }

        public ArrayWrapper<TEST_NODE_INFO> nodes_infos { get; }

        // Array of 4 uint values for reserved data (16 bytes total)
        public ArrayWrapper<uint> general_reserved { get; }

        public const int SizeBits = 472;
        /// <summary>
        /// 472 bits gives 59 bytes: general_reserved starts at bit 344 and its 4 uints add 128
        /// bits, ending exactly at 472.
        /// </summary>
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoAnswerPicoControl_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            header = new CynotoHeader(underlying, bitIdx);
            // ArrayWrapper offsets are given in bits, unlike the BytePtr byte offsets above: 88 is
            // byte 11, right after led_b at byte 10, and 344 is byte 43.
            nodes_infos = new ArrayWrapper<TEST_NODE_INFO>(88 + bitIdx, underlying, new[] { 32 });
            general_reserved = new ArrayWrapper<uint>(344 + bitIdx, underlying, new[] { 4 });
        }
        /// <summary>
        /// Creates its own zero-filled 59-byte buffer and starts at bit 0.
        /// </summary>
        public CynotoAnswerPicoControl_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override String PrettyPrint(int indent = 0, bool hex = false)
        {
            string padding = new string(' ', indent);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine($"{padding}header: # CynotoHeader");
            builder.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
            // Each scalar line pads the name to 40 columns and the value to 30; in hex mode the
            // digit count follows the field width, so a relays value of 10 prints as 0x000A.
            builder.AppendFormat((padding + "relays:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{relays:X4}" : relays);
            builder.AppendFormat((padding + "led_mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)led_mode:X2}" : led_mode);
            builder.AppendFormat((padding + "pad0:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad0:X2}" : pad0);
            builder.AppendFormat((padding + "led_r:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{led_r:X2}" : led_r);
            builder.AppendFormat((padding + "led_g:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{led_g:X2}" : led_g);
            builder.AppendFormat((padding + "led_b:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{led_b:X2}" : led_b);
            builder.AppendLine($"{padding}nodes_infos: # TEST_NODE_INFO");
            builder.AppendLine($"{this.nodes_infos.PrettyPrint(indent + 2, hex)}");
            builder.AppendLine($"{padding}general_reserved: # uint");
            builder.AppendLine($"{this.general_reserved.PrettyPrint(indent + 2, hex)}");

            return builder.ToString().Trim('\n');
        }
    }
}
