// Generated file for structure Header from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A typed view over 8 consecutive bytes, with one field per byte at offsets 0 through 7 from
    /// BytePtr. Three of them (main_type, sub_type and flags) are stored as single bytes and
    /// exposed as enums. Reads and writes go directly to the underlying memory, with no copying and
    /// no validation.
    /// </summary>
    public class RadioMisc_Header : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;

        protected override int SizeBytesLocal => SizeBytes;
        
        public byte length
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public RADIO_PKT_MAIN_TYPE main_type
        {
            // Get<byte> plus a cast maps the byte at offset 1 to the enum, so any of the 256
            // values round-trips, whether or not it has a name.
            get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }
        public RADIO_PKT_SUB_TYPE sub_type
        {
            get => (RADIO_PKT_SUB_TYPE)Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, (byte)value);
        }
        public byte session_id
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }
        public byte jump
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }
        public RADIO_MISC_FLAGS flags
        {
            get => (RADIO_MISC_FLAGS)Underlying.Get<byte>(BytePtr + 5);
            // The setter casts the enum to byte before storing, so only values 0–255 can be
            // written without truncation.
            set => Underlying.Set<byte>(BytePtr + 5, (byte)value);
        }
        public byte sequence_number
        {
            get => Underlying.Span[BytePtr + 6];
            set => Underlying.Span[BytePtr + 6] = value;
        }
        public byte reserved
        {
            get => Underlying.Span[BytePtr + 7];
            set => Underlying.Span[BytePtr + 7] = value;
        }

        /// <summary>
        /// Wraps existing memory starting at bitIdx; the wrapper keeps no copy, so writes land in
        /// the caller's buffer.
        /// </summary>
        public RadioMisc_Header(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        /// <summary>
        /// new Memory&lt;byte&gt;(data) wraps the array without copying; if the array is shorter
        /// than 8 bytes, reading a byte field past its end throws from the span indexer.
        /// </summary>
        public RadioMisc_Header(byte[] data) : this(new Memory<byte>(data), 0) {}
        public RadioMisc_Header() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "length:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{length:X2}" : (object)length );
            // Without hex, the enum is boxed and formatted by name, or as its number when the
            // value has no named member; with hex, it is cast to byte first, so main_type = 3
            // prints as 0x03.
            sb.AppendFormat((ind + "main_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)main_type:X2}" : (object)main_type );
            sb.AppendFormat((ind + "sub_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)sub_type:X2}" : (object)sub_type );
            sb.AppendFormat((ind + "session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{session_id:X2}" : (object)session_id );
            sb.AppendFormat((ind + "jump:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{jump:X2}" : (object)jump );
            // flags is formatted the same way: a bit combination prints as a list of names only if
            // the enum carries FlagsAttribute, and otherwise as a plain number.
            sb.AppendFormat((ind + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags );
            sb.AppendFormat((ind + "sequence_number:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{sequence_number:X2}" : (object)sequence_number );
            sb.AppendFormat((ind + "reserved:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{reserved:X2}" : (object)reserved );
            return sb.ToString().Trim('\n');
        }
    }
}
