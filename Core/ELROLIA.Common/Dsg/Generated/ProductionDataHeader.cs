/*
 * Maps a 12-byte record onto a shared byte buffer: a 32-bit magic, a 16-bit pd_size, two single
 * bytes and a 32-bit production_date. Each is read or written at a fixed byte offset from BytePtr
 * on every property access. The record can wrap existing memory at a bit position, an existing
 * array, or a fresh zeroed buffer. PrettyPrint renders all five fields as aligned, type-tagged
 * text lines.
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
        public class ProductionDataHeader : StructWrapper
        {
            /// <summary>
            /// Offsets run 0, 4, 6, 7, 8; production_date covers bytes 8 to 11, ending exactly at
            /// 12 bytes (96 bits).
            /// </summary>
            public const int SizeBits = 96;
            public const int SizeBytes = 12;
        
            protected override int SizeBytesLocal => SizeBytes;
        
            public uint magic
            {
                get { return Underlying.Get<uint>(BytePtr + 0); }
                set { Underlying.Set<uint>(BytePtr + 0, value); }
            }
        
            public ushort pd_size
            {
                get { return Underlying.Get<ushort>(BytePtr + 4); }
                set { Underlying.Set<ushort>(BytePtr + 4, value); }
            }
        
            public byte hw_version
            {
                // Single-byte fields index the span directly instead of going through Get<byte>.
                get { return (byte)Underlying.Span[BytePtr + 6]; }
                set { Underlying.Span[BytePtr + 6] = (byte)value; }
            }
        
            public byte pad
            {
                get { return (byte)Underlying.Span[BytePtr + 7]; }
                set { Underlying.Span[BytePtr + 7] = (byte)value; }
            }
        
            public uint production_date
            {
                get { return Underlying.Get<uint>(BytePtr + 8); }
                set { Underlying.Set<uint>(BytePtr + 8, value); }
            }
        
            public ProductionDataHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            /// <summary>
            /// Wraps the caller's array without copying, so writes through the properties change
            /// that array.
            /// </summary>
            public ProductionDataHeader(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            public ProductionDataHeader () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // With hex off, the raw number goes into the {0,-30} slot; with hex on, a
                // pre-formatted string such as 0x0000000C goes there instead, padded the same way.
                builder.AppendFormat((prefix + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : magic);
                builder.AppendFormat((prefix + "pd_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pd_size:X4}" : pd_size);
                builder.AppendFormat((prefix + "hw_version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{hw_version:X2}" : hw_version);
                builder.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad:X2}" : pad);
                builder.AppendFormat((prefix + "production_date:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{production_date:X8}" : production_date);
                // Drops the trailing newline so nested dumps don't end in blank lines.
                return builder.ToString().Trim('\n');
            }
        }
    }
}
