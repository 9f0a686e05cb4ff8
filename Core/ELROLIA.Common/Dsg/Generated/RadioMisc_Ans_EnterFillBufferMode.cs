/*
 * Reads and writes a 4-byte record in a shared buffer as two 16-bit fields, num_sectors at offset
 * 0 and sector_size_bytes at offset 2, without copying, and prints both as aligned lines.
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
        public class RadioMisc_Ans_EnterFillBufferMode : StructWrapper
        {
            public const int SizeBits = 32;
            public const int SizeBytes = 4;
        
            /// <summary>
            /// Two ushorts at offsets 0 and 2 fill the 4 bytes.
            /// </summary>
            protected override int SizeBytesLocal => 4;
        
            public ushort num_sectors
            {
                get { return Underlying.Get<ushort>(BytePtr + 0); }
                set { Underlying.Set<ushort>(BytePtr + 0, value); }
            }
        
            public ushort sector_size_bytes
            {
                // A ushort, so the largest size it can hold is 65535.
                get { return Underlying.Get<ushort>(BytePtr + 2); }
                set { Underlying.Set<ushort>(BytePtr + 2, value); }
            }
        
            public RadioMisc_Ans_EnterFillBufferMode(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            public RadioMisc_Ans_EnterFillBufferMode(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// A zeroed buffer, so both fields start at 0.
            /// </summary>
            public RadioMisc_Ans_EnterFillBufferMode () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // In hex mode 16 sectors prints as 0x0010 and a 4096-byte sector as 0x1000.
                builder.AppendFormat((prefix + "num_sectors:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{num_sectors:X4}" : num_sectors);
                builder.AppendFormat((prefix + "sector_size_bytes:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sector_size_bytes:X4}" : sector_size_bytes);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
