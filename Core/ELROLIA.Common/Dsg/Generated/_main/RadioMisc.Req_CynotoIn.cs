// Generated file for structure Req_CynotoIn from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A single-byte layout: requested_bytes lives at BytePtr and is read and written directly
    /// through the span, so values 0–255 are stored unchanged.
    /// </summary>
    public class RadioMisc_Req_CynotoIn : StructWrapper
    {
        public const int SizeBits = 8;
        public const int SizeBytes = 1;

        protected override int SizeBytesLocal => SizeBytes;
        
        public byte requested_bytes
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        public RadioMisc_Req_CynotoIn(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        /// <summary>
        /// The byte[] is wrapped without copying, so setting requested_bytes changes the caller's
        /// array.
        /// </summary>
        public RadioMisc_Req_CynotoIn(byte[] data) : this(new Memory<byte>(data), 0) {}
        public RadioMisc_Req_CynotoIn() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            // requested_bytes = 64 prints as 64, or as 0x40 when hex is true.
            sb.AppendFormat((ind + "requested_bytes:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{requested_bytes:X2}" : (object)requested_bytes );
            return sb.ToString().Trim('\n');
        }
    }
}
