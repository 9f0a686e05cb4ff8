/*
 * Gives typed read and write access to a 16-byte header record held in a shared byte buffer,
 * without copying it out. Each scalar property reads or writes its own fixed byte offset from
 * BytePtr on every access. Values therefore always reflect the current buffer contents, and a
 * setter changes memory that other views of the same buffer also see. The two-byte sw_version
 * field is exposed through an ArrayWrapper built once in the constructor. PrettyPrint walks every
 * field in layout order to render an indented, type-tagged text dump.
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
        public class ProductDescrTableHeader : StructWrapper
        {
            /// <summary>
            /// 128 bits equals the 16 bytes below; the last field, flash_block_size at offset 15,
            /// ends exactly at that size.
            /// </summary>
            public const int SizeBits = 128;
            public const int SizeBytes = 16;
        
            protected override int SizeBytesLocal => SizeBytes;
        
            public uint magic
            {
                get { return Underlying.Get<uint>(BytePtr + 0); }
                set { Underlying.Set<uint>(BytePtr + 0, value); }
            }
        
            public ushort sw_major_id
            {
                get { return Underlying.Get<ushort>(BytePtr + 4); }
                set { Underlying.Set<ushort>(BytePtr + 4, value); }
            }
        
            public ushort sw_minor_id
            {
                get { return Underlying.Get<ushort>(BytePtr + 6); }
                set { Underlying.Set<ushort>(BytePtr + 6, value); }
            }
        
            /// <summary>
            /// Covers bytes 8 and 9, the gap between sw_minor_id (ending at byte 7) and
            /// cpu_type_sub_family (starting at byte 10); the property only returns the wrapper
            /// created in the constructor.
            /// </summary>
            public ArrayWrapper<byte> sw_version { get; }
        
            public ushort cpu_type_sub_family
            {
                get { return Underlying.Get<ushort>(BytePtr + 10); }
                set { Underlying.Set<ushort>(BytePtr + 10, value); }
            }
        
            public ushort production_data_size
            {
                get { return Underlying.Get<ushort>(BytePtr + 12); }
                set { Underlying.Set<ushort>(BytePtr + 12, value); }
            }
        
            public byte cpu_type_in_family
            {
                get { return (byte)Underlying.Span[BytePtr + 14]; }
                set { Underlying.Span[BytePtr + 14] = (byte)value; }
            }
        
            public PDESCR_FLASH_BLK_SIZE flash_block_size
            {
                // The byte is cast straight to the enum, so a raw value with no named member still
                // comes back as that number rather than failing.
                get { return (PDESCR_FLASH_BLK_SIZE)Underlying.Get<byte>(BytePtr + 15); }
                set { Underlying.Set<byte>(BytePtr + 15, (byte)value); }
            }
        
            public ProductDescrTableHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
                // ArrayWrapper takes a bit position, not a byte offset: 64 bits past bitIdx is
                // byte 8 of this record, and the single dimension { 2 } gives two byte elements.
                sw_version = new ArrayWrapper<byte>(64 + bitIdx, underlying, new[] { 2 });
            }
        
            /// <summary>
            /// Memory&lt;byte&gt; wraps the array without copying, so setters write straight into
            /// the caller's data; the record starts at bit 0.
            /// </summary>
            public ProductDescrTableHeader(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// Allocates a zero-filled 16-byte buffer, so every field reads 0 until set.
            /// </summary>
            public ProductDescrTableHeader () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // The label is padded to 40 columns and the value left-aligned in 30, followed by
                // a type tag; with hex set, u32 values print as eight hex digits, e.g. magic
                // 305419896 becomes 0x12345678.
                builder.AppendFormat((prefix + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : magic);
                builder.AppendFormat((prefix + "sw_major_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sw_major_id:X4}" : sw_major_id);
                builder.AppendFormat((prefix + "sw_minor_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sw_minor_id:X4}" : sw_minor_id);
                // Arrays get a header line, then their own dump indented two more spaces beneath
                // it.
                builder.AppendLine($"{prefix}sw_version: # byte");
                builder.AppendLine($"{sw_version.PrettyPrint(indent + 2, hex)}");
                builder.AppendFormat((prefix + "cpu_type_sub_family:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cpu_type_sub_family:X4}" : cpu_type_sub_family);
                builder.AppendFormat((prefix + "production_data_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{production_data_size:X4}" : production_data_size);
                builder.AppendFormat((prefix + "cpu_type_in_family:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu_type_in_family:X2}" : cpu_type_in_family);
                // The enum is cast to byte so the two-digit hex form shows its numeric value;
                // without hex the enum's own ToString is used, giving its member name when one
                // matches.
                builder.AppendFormat((prefix + "flash_block_size:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flash_block_size:X2}" : flash_block_size);
                // Trimming the final newline lets a caller that nests this output with AppendLine
                // avoid an empty line.
                return builder.ToString().Trim('\n');
            }
        }
    }
}
