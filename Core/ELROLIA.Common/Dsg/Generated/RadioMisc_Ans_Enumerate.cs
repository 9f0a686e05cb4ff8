/*
 * Views a 4-byte record in a shared buffer as a 16-bit fatal_error_code at offset 0, an enum byte
 * op_flags at offset 2 and a protocol version byte at offset 3. Each property reads or writes the
 * buffer on every call. PrettyPrint renders the three fields as aligned, type-tagged lines.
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
        public class RadioMisc_Ans_Enumerate : StructWrapper
        {
            public const int SizeBits = 32;
            public const int SizeBytes = 4;
        
            protected override int SizeBytesLocal => 4;
        
            public ushort fatal_error_code
            {
                // Bytes 0 and 1 of the record.
                get { return Underlying.Get<ushort>(BytePtr + 0); }
                set { Underlying.Set<ushort>(BytePtr + 0, value); }
            }
        
            public RADIO_MISC_ENUMERATE_FLAGS op_flags
            {
                // The byte is cast straight to the enum type, so any combination of bits comes
                // back as one value.
                get { return (RADIO_MISC_ENUMERATE_FLAGS)Underlying.Get<byte>(BytePtr + 2); }
                set { Underlying.Set<byte>(BytePtr + 2, (byte)value); }
            }
        
            public byte radio_protocol_version
            {
                get { return (byte)Underlying.Span[BytePtr + 3]; }
                set { Underlying.Span[BytePtr + 3] = (byte)value; }
            }
        
            public RadioMisc_Ans_Enumerate(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            public RadioMisc_Ans_Enumerate(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// A fresh zeroed buffer, so op_flags reads as the enum's 0 value and the version reads
            /// 0.
            /// </summary>
            public RadioMisc_Ans_Enumerate () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                builder.AppendFormat((prefix + "fatal_error_code:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{fatal_error_code:X4}" : fatal_error_code);
                // Cast to byte for hex output; without hex the enum's ToString form is printed.
                builder.AppendFormat((prefix + "op_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)op_flags:X2}" : op_flags);
                builder.AppendFormat((prefix + "radio_protocol_version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_protocol_version:X2}" : radio_protocol_version);
                // Trimmed so nested dumps don't gain a blank line.
                return builder.ToString().Trim('\n');
            }
        }
    }
}
