/*
 * Overlays an 8-byte state record on a shared buffer: four single-byte fields at offsets 0 to 3,
 * followed by a 32-bit ack_tmo at offset 4. Every getter and setter goes to the buffer at BytePtr
 * plus its offset, so several wrappers over the same memory see each other's writes. PrettyPrint
 * lists the five fields in that order.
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
        public class RadioCynotoState : StructWrapper
        {
            public const int SizeBits = 64;
            public const int SizeBytes = 8;
        
            protected override int SizeBytesLocal => 8;
        
            /// <summary>
            /// Byte fields use direct span indexing; the setter stores the value unchanged, since
            /// it already fits in one byte.
            /// </summary>
            public byte radio_tx_ptr
            {
                get { return (byte)Underlying.Span[BytePtr + 0]; }
                set { Underlying.Span[BytePtr + 0] = (byte)value; }
            }
        
            public byte last_counter
            {
                get { return (byte)Underlying.Span[BytePtr + 1]; }
                set { Underlying.Span[BytePtr + 1] = (byte)value; }
            }
        
            public byte resend
            {
                get { return (byte)Underlying.Span[BytePtr + 2]; }
                set { Underlying.Span[BytePtr + 2] = (byte)value; }
            }
        
            public byte ack_dtz
            {
                get { return (byte)Underlying.Span[BytePtr + 3]; }
                set { Underlying.Span[BytePtr + 3] = (byte)value; }
            }
        
            /// <summary>
            /// Occupies bytes 4 to 7, the last four of the 8-byte record.
            /// </summary>
            public uint ack_tmo
            {
                get { return Underlying.Get<uint>(BytePtr + 4); }
                set { Underlying.Set<uint>(BytePtr + 4, value); }
            }
        
            public RadioCynotoState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            public RadioCynotoState(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// Starts from an all-zero buffer, so every counter and the timeout read 0.
            /// </summary>
            public RadioCynotoState () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // Byte fields show as two hex digits in hex mode, e.g. 10 becomes 0x0A.
                builder.AppendFormat((prefix + "radio_tx_ptr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_tx_ptr:X2}" : radio_tx_ptr);
                builder.AppendFormat((prefix + "last_counter:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{last_counter:X2}" : last_counter);
                builder.AppendFormat((prefix + "resend:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{resend:X2}" : resend);
                builder.AppendFormat((prefix + "ack_dtz:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{ack_dtz:X2}" : ack_dtz);
                // u32 fields use eight digits, so a timeout of 1000 prints as 0x000003E8.
                builder.AppendFormat((prefix + "ack_tmo:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ack_tmo:X8}" : ack_tmo);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
