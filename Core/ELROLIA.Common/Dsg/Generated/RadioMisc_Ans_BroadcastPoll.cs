/*
 * Views an 8-byte record in a shared buffer as a 32-bit id, a 16-bit fatal_error_code, a session
 * byte and a pad byte at offsets 0, 4, 6 and 7. Each accessor reads or writes the buffer at
 * BytePtr plus its offset when called. PrettyPrint writes one aligned line per field in that
 * order.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated
{
    namespace _main
    {
        public class RadioMisc_Ans_BroadcastPoll : StructWrapper
        {
            public const int SizeBits = 64;
            public const int SizeBytes = 8;
        
            protected override int SizeBytesLocal => 8;
        
            public uint id
            {
                // Bytes 0 to 3; fatal_error_code follows directly at offset 4.
                get { return Underlying.Get<uint>(BytePtr + 0); }
                set { Underlying.Set<uint>(BytePtr + 0, value); }
            }
        
            public ushort fatal_error_code
            {
                get { return Underlying.Get<ushort>(BytePtr + 4); }
                set { Underlying.Set<ushort>(BytePtr + 4, value); }
            }
        
            public byte current_session_id
            {
                get { return (byte)Underlying.Span[BytePtr + 6]; }
                set { Underlying.Span[BytePtr + 6] = (byte)value; }
            }
        
            public byte pad
            {
                // The last byte of the record, offset 7; it is printed like any other field.
                get { return (byte)Underlying.Span[BytePtr + 7]; }
                set { Underlying.Span[BytePtr + 7] = (byte)value; }
            }
        
            public RadioMisc_Ans_BroadcastPoll(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            /// <summary>
            /// Wraps the given array at bit 0 without copying it.
            /// </summary>
            public RadioMisc_Ans_BroadcastPoll(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            public RadioMisc_Ans_BroadcastPoll () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // With hex set, an id of 1 prints as 0x00000001; otherwise it prints as 1,
                // left-aligned in 30 columns.
                builder.AppendFormat((prefix + "id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id:X8}" : id);
                builder.AppendFormat((prefix + "fatal_error_code:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{fatal_error_code:X4}" : fatal_error_code);
                builder.AppendFormat((prefix + "current_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{current_session_id:X2}" : current_session_id);
                builder.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad:X2}" : pad);
                // The final newline is trimmed so callers control line breaks.
                return builder.ToString().Trim('\n');
            }
        }
    }
}
