// Generated file for structure RadioPacketBeginning from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A typed view over 4 bytes at BytePtr: pkt_length at offset 0, an enum at offset 1, and two
    /// plain bytes at offsets 2 and 3. pkt_type uses the same enum type as main_type in
    /// RadioMisc_Header, and both sit at offset 1, but the two layouts differ after that byte.
    /// </summary>
    public class RadioPacketBeginning : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => SizeBytes;
        
        /// <summary>
        /// Stored as one byte, so values range from 0 to 255; nothing here checks it against the
        /// real size of the buffer.
        /// </summary>
        public byte pkt_length
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public RADIO_PKT_MAIN_TYPE pkt_type
        {
            // The cast accepts any byte, including values with no named member, and the setter
            // keeps only what fits in a byte.
            get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }
        public byte node_idx
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public byte radio_frame
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        public RadioPacketBeginning(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioPacketBeginning(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// A zeroed 4-byte buffer, so pkt_type reads as enum value 0 and the other fields read as
        /// 0.
        /// </summary>
        public RadioPacketBeginning() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "pkt_length:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pkt_length:X2}" : (object)pkt_length );
            // In hex mode the enum is cast to byte before formatting; otherwise it prints by name,
            // or as a number when no member matches.
            sb.AppendFormat((ind + "pkt_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)pkt_type:X2}" : (object)pkt_type );
            sb.AppendFormat((ind + "node_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{node_idx:X2}" : (object)node_idx );
            sb.AppendFormat((ind + "radio_frame:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_frame:X2}" : (object)radio_frame );
            return sb.ToString().Trim('\n');
        }
    }
}
