// Generated file for structure Ping from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A typed view over 4 bytes: an enum stored in one byte at offset 0, a spare byte at offset 1,
    /// and an unsigned 16-bit value at offsets 2–3.
    /// </summary>
    public class RadioMisc_Ping : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => SizeBytes;
        
        public LED_BLINK_PATTERN led_blink_pattern
        {
            get => (LED_BLINK_PATTERN)Underlying.Get<byte>(BytePtr);
            set => Underlying.Set<byte>(BytePtr, (byte)value);
        }
        /// <summary>
        /// Occupies byte 1, so led_blink_timeout_ms begins at offset 2; it can still be read and
        /// written like any other field, and PrettyPrint prints it.
        /// </summary>
        public byte _pad
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public ushort led_blink_timeout_ms
        {
            // Get/Set<ushort> move the two bytes at BytePtr + 2, ending at byte 4 = SizeBytes.
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        public RadioMisc_Ping(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioMisc_Ping(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// A fresh zeroed buffer, so the pattern reads as enum value 0 and the timeout reads as 0.
        /// </summary>
        public RadioMisc_Ping() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "led_blink_pattern:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)led_blink_pattern:X2}" : (object)led_blink_pattern );
            sb.AppendFormat((ind + "_pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_pad:X2}" : (object)_pad );
            // X4 pads to four hex digits, so a timeout of 500 prints as 0x01F4.
            sb.AppendFormat((ind + "led_blink_timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{led_blink_timeout_ms:X4}" : (object)led_blink_timeout_ms );
            return sb.ToString().Trim('\n');
        }
    }
}
