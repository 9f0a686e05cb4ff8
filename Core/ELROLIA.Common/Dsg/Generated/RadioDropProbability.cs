/*
 * Wraps a 1-byte record holding a single field, crc, which is read and written directly at BytePtr
 * in a shared buffer and printed as one aligned text line.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ELROLIA.Common.Util;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated
{
    namespace _main
    {
        public class RadioDropProbability : StructWrapper
        {
            public const int SizeBits = 8;
            public const int SizeBytes = 1;
        
            /// <summary>
            /// One byte, matching SizeBytes and the 8 bits of SizeBits.
            /// </summary>
            protected override int SizeBytesLocal => 1;
        
            public byte crc
            {
                get { return (byte)Underlying.Span[BytePtr + 0]; }
                set { Underlying.Span[BytePtr + 0] = (byte)value; }
            }
        
            public RadioDropProbability(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            public RadioDropProbability(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// Uses a fresh zeroed byte, so crc starts at 0.
            /// </summary>
            public RadioDropProbability () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // Hex mode shows the byte as two digits, e.g. 255 as 0xFF.
                builder.AppendFormat((prefix + "crc:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{crc:X2}" : crc);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
