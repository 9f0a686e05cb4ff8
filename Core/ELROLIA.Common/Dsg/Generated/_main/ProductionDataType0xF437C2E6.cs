/*
 * Maps a 24-byte record onto a shared buffer. Its first 16 bytes follow the 20-byte record's
 * layout: a ProductionDataHeader at the start and id_code at byte 12. Two product number bytes, a
 * two-byte pad array and a u32 crc at byte 20 follow. Scalars are accessed in place at byte
 * offsets from BytePtr, while header and pad are wrappers built once in the constructor.
 * PrettyPrint lists every field in layout order.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class ProductionDataType0xF437C2E6 : StructWrapper
    {
        public const int SizeBits = 192;
        public const int SizeBytes = 24;
        protected override int SizeBytesLocal => SizeBytes;

        public ProductionDataHeader header { get; }
        public uint id_code { get => Underlying.Get<uint>(BytePtr + 12); set => Underlying.Set<uint>(BytePtr + 12, value); }
        /// <summary>
        /// product_sub_nr comes before product_main_nr in memory, at bytes 16 and 17; each is a
        /// single byte with no byte-order conversion.
        /// </summary>
        public byte product_sub_nr { get => Underlying.Span[BytePtr + 16]; set => Underlying.Span[BytePtr + 16] = value; }
        public byte product_main_nr { get => Underlying.Span[BytePtr + 17]; set => Underlying.Span[BytePtr + 17] = value; }
        public ArrayWrapper<byte> pad { get; }
        public uint crc { get => Underlying.Get<uint>(BytePtr + 20); set => Underlying.Set<uint>(BytePtr + 20, value); }
        /// <summary>
        /// pad starts at bit 144, which is byte 18, and its two bytes run to byte 19, just before
        /// crc at byte 20.
        /// </summary>
        public ProductionDataType0xF437C2E6(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { header = new ProductionDataHeader(underlying, bitIdx); pad = new ArrayWrapper<byte>(144 + bitIdx, underlying, new int[] { 2 }); }
        public ProductionDataType0xF437C2E6(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zeroed 24-byte buffer, so every field reads as zero until set.
        /// </summary>
        public ProductionDataType0xF437C2E6() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendLine($"{i}header: # ProductionDataHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((i + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_code:X8}" : id_code);
            sb.AppendFormat((i + "product_sub_nr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{product_sub_nr:X2}" : product_sub_nr);
            sb.AppendFormat((i + "product_main_nr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{product_main_nr:X2}" : product_main_nr);
            sb.AppendLine($"{i}pad: # byte");
            sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((i + "crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc:X8}" : crc);
            return sb.ToString().Trim('\n');
        }
    }
}
