// Generated file for structure FlasherStatus from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A typed view over 8 bytes of a shared buffer. It holds four single-byte fields at offsets
    /// 0–3 and a 4-byte signed status_code at offsets 4–7, each offset counted from BytePtr.
    /// Setters write straight into the underlying memory, so every wrapper built over that memory
    /// sees the change.
    /// </summary>
    public class RadioMisc_FlasherStatus : StructWrapper
    {
        /// <summary>
        /// 64 bits is SizeBytes × 8, and the last field ends at byte 4 + 4 = 8, so these constants
        /// must change together with the field offsets.
        /// </summary>
        public const int SizeBits = 64;
        public const int SizeBytes = 8;

        protected override int SizeBytesLocal => SizeBytes;
        
        public byte cpu
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public MISC_FLASHER_STATUS status
        {
            // The raw byte is cast to the enum without a range check, so a byte with no named
            // member still comes back as that numeric value.
            get => (MISC_FLASHER_STATUS)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }
        public byte progress
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public byte reserved
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }
        public int status_code
        {
            get => Underlying.Get<int>(BytePtr + 4);
            set => Underlying.Set<int>(BytePtr + 4, value);
        }

        public RadioMisc_FlasherStatus(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioMisc_FlasherStatus(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// Allocates its own zeroed 8-byte buffer, so every field reads as 0 until it is set.
        /// </summary>
        public RadioMisc_FlasherStatus() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            // Each line is the label padded to 40 characters, then the value left-aligned in 30
            // characters, then the wire type; with hex true, cpu = 5 prints as 0x05.
            sb.AppendFormat((ind + "cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu:X2}" : (object)cpu );
            sb.AppendFormat((ind + "status:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)status:X2}" : (object)status );
            sb.AppendFormat((ind + "progress:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{progress:X2}" : (object)progress );
            sb.AppendFormat((ind + "reserved:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{reserved:X2}" : (object)reserved );
            // For a negative status_code, X8 prints the 32-bit two's complement, so -1 shows as
            // 0xFFFFFFFF, while decimal mode shows -1.
            sb.AppendFormat((ind + "status_code:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{status_code:X8}" : (object)status_code );
            // Trimming removes the newline after the last field, so the result ends on the
            // status_code line.
            return sb.ToString().Trim('\n');
        }
    }
}
