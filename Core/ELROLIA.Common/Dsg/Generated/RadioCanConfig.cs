/*
 * Views a 4-byte record in a shared buffer as two 16-bit fields, baud_rate_kbits at offset 0 and
 * pad at offset 2. Both are read from and written to the buffer directly on each access, and
 * PrettyPrint renders them as aligned text.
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
        public class RadioCanConfig : StructWrapper
        {
            public const int SizeBits = 32;
            public const int SizeBytes = 4;
        
            /// <summary>
            /// Matches SizeBytes: two ushorts at offsets 0 and 2 fill exactly 4 bytes.
            /// </summary>
            protected override int SizeBytesLocal => 4;
        
            public ushort baud_rate_kbits
            {
                get { return Underlying.Get<ushort>(BytePtr + 0); }
                set { Underlying.Set<ushort>(BytePtr + 0, value); }
            }
        
            public ushort pad
            {
                get { return Underlying.Get<ushort>(BytePtr + 2); }
                set { Underlying.Set<ushort>(BytePtr + 2, value); }
            }
        
            public RadioCanConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            /// <summary>
            /// The array is wrapped at bit 0 without copying, so setters change it in place.
            /// </summary>
            public RadioCanConfig(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// A zeroed 4-byte buffer, so a new instance reports a baud rate of 0.
            /// </summary>
            public RadioCanConfig () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // In hex mode a value of 500 prints as 0x01F4.
                builder.AppendFormat((prefix + "baud_rate_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud_rate_kbits:X4}" : baud_rate_kbits);
                builder.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pad:X4}" : pad);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
