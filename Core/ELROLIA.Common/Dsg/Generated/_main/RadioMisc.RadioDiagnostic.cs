// Generated file for structure RadioDiagnostic from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A typed view over 4 bytes: three unsigned bytes at offsets 0–2 and one signed byte at offset
    /// 3. Every field is read and written in place in the shared buffer, so there is no separate
    /// state to keep in sync.
    /// </summary>
    public class RadioMisc_RadioDiagnostic : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => SizeBytes;
        
        public byte session_id
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte counter
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public byte sequence_number
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public sbyte rssi
        {
            // Read through Get<sbyte>, so the byte is taken as signed: a stored 0xC4 reads as -60,
            // and the range is -128 to 127.
            get => Underlying.Get<sbyte>(BytePtr + 3);
            // Writing -60 stores the byte 0xC4, which a plain byte reader at the same offset would
            // see as 196.
            set => Underlying.Set<sbyte>(BytePtr + 3, value);
        }

        public RadioMisc_RadioDiagnostic(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioMisc_RadioDiagnostic(byte[] data) : this(new Memory<byte>(data), 0) {}
        public RadioMisc_RadioDiagnostic() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{session_id:X2}" : (object)session_id );
            sb.AppendFormat((ind + "counter:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{counter:X2}" : (object)counter );
            sb.AppendFormat((ind + "sequence_number:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{sequence_number:X2}" : (object)sequence_number );
            // For a negative rssi, X2 on an sbyte prints the 8-bit two's complement, so -60 shows
            // as 0xC4 in hex mode and as -60 otherwise.
            sb.AppendFormat((ind + "rssi:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{rssi:X2}" : (object)rssi );
            return sb.ToString().Trim('\n');
        }
    }
}
