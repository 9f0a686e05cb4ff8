// Generated file for structure Req_Enumerate from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A 6-byte layout: one uint at offsets 0–3 and two single bytes at offsets 4 and 5, all read
    /// and written in place.
    /// </summary>
    public class RadioMisc_Req_Enumerate : StructWrapper
    {
        public const int SizeBits = 48;
        public const int SizeBytes = 6;

        protected override int SizeBytesLocal => SizeBytes;
        
        public uint id
        {
            // Reads the four bytes starting at BytePtr through Get<uint>, in whatever byte order
            // that helper uses.
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        /// <summary>
        /// new_session_id and new_channel are plain bytes; nothing here restricts them beyond the
        /// 0–255 range of a byte.
        /// </summary>
        public byte new_session_id
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }
        public byte new_channel
        {
            get => Underlying.Span[BytePtr + 5];
            set => Underlying.Span[BytePtr + 5] = value;
        }

        public RadioMisc_Req_Enumerate(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioMisc_Req_Enumerate(byte[] data) : this(new Memory<byte>(data), 0) {}
        public RadioMisc_Req_Enumerate() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            // X8 pads id to eight digits, so id = 1 prints as 0x00000001.
            sb.AppendFormat((ind + "id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id:X8}" : (object)id );
            sb.AppendFormat((ind + "new_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{new_session_id:X2}" : (object)new_session_id );
            sb.AppendFormat((ind + "new_channel:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{new_channel:X2}" : (object)new_channel );
            return sb.ToString().Trim('\n');
        }
    }
}
