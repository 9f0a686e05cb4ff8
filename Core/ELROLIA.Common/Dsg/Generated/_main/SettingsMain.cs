/*
 * Exposes nine 32-bit values as read/write properties over one 36-byte buffer. Each property
 * computes its byte position from BytePtr on every access and stores nothing itself. PrettyPrint
 * tags each value as ptr32.
 */
using System;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class SettingsMain : StructWrapper
    {
        public const int SizeBits = 288;
        /// <summary>
        /// Nine 4-byte fields give 36 bytes, or 288 bits.
        /// </summary>
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Fields follow at 4-byte steps: offset 0 through 32, so fatal_error_log fills bytes 32 to
        /// 35.
        /// </summary>
        public int general { get => Underlying.Get<int>(BytePtr + 0); set => Underlying.Set<int>(BytePtr + 0, value); }
        public int serial_numbers { get => Underlying.Get<int>(BytePtr + 4); set => Underlying.Set<int>(BytePtr + 4, value); }
        public int passwords { get => Underlying.Get<int>(BytePtr + 8); set => Underlying.Set<int>(BytePtr + 8, value); }
        public int display_connector { get => Underlying.Get<int>(BytePtr + 12); set => Underlying.Set<int>(BytePtr + 12, value); }
        public int sioSettings { get => Underlying.Get<int>(BytePtr + 16); set => Underlying.Set<int>(BytePtr + 16, value); }
        public int cpu1VolRefSettings { get => Underlying.Get<int>(BytePtr + 20); set => Underlying.Set<int>(BytePtr + 20, value); }
        public int cpu2VolRefSettings { get => Underlying.Get<int>(BytePtr + 24); set => Underlying.Set<int>(BytePtr + 24, value); }
        public int memCardAndLogging { get => Underlying.Get<int>(BytePtr + 28); set => Underlying.Set<int>(BytePtr + 28, value); }
        public int fatal_error_log { get => Underlying.Get<int>(BytePtr + 32); set => Underlying.Set<int>(BytePtr + 32, value); }

        /// <summary>
        /// The body is empty because no nested views are needed; all fields are computed properties
        /// over the buffer.
        /// </summary>
        public SettingsMain(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the caller's array without copying, so setters modify it directly.
        /// </summary>
        public SettingsMain(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public SettingsMain() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            // The values are signed ints, so a negative one prints as a negative decimal but in
            // two's-complement hex: -1 appears as 0xFFFFFFFF.
            sb.AppendFormat((pad + "general:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{general:X8}" : (object)general);
            sb.AppendFormat((pad + "serial_numbers:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{serial_numbers:X8}" : (object)serial_numbers);
            sb.AppendFormat((pad + "passwords:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{passwords:X8}" : (object)passwords);
            sb.AppendFormat((pad + "display_connector:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{display_connector:X8}" : (object)display_connector);
            sb.AppendFormat((pad + "sioSettings:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{sioSettings:X8}" : (object)sioSettings);
            sb.AppendFormat((pad + "cpu1VolRefSettings:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{cpu1VolRefSettings:X8}" : (object)cpu1VolRefSettings);
            sb.AppendFormat((pad + "cpu2VolRefSettings:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{cpu2VolRefSettings:X8}" : (object)cpu2VolRefSettings);
            sb.AppendFormat((pad + "memCardAndLogging:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{memCardAndLogging:X8}" : (object)memCardAndLogging);
            sb.AppendFormat((pad + "fatal_error_log:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{fatal_error_log:X8}" : (object)fatal_error_log);
            return sb.ToString().Trim('\n');
        }
    }
}
