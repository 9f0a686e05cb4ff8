/*
 * Maps a 20-byte record onto a shared buffer: a ProductionDataHeader at the start, a u32 id_code
 * at byte 12 and a u32 crc at byte 16. The header wrapper is created once over the same memory,
 * and PrettyPrint prints it two spaces deeper before the two words.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class ProductionDataType0xE6F437C2 : StructWrapper
    {
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal => SizeBytes;

        public ProductionDataHeader header { get; }
        /// <summary>
        /// id_code starts at byte 12, which leaves bytes 0 to 11 to the header.
        /// </summary>
        public uint id_code { get => Underlying.Get<uint>(BytePtr + 12); set => Underlying.Set<uint>(BytePtr + 12, value); }
        public uint crc { get => Underlying.Get<uint>(BytePtr + 16); set => Underlying.Set<uint>(BytePtr + 16, value); }
        /// <summary>
        /// The header is placed at this record's own bit index, so it starts at byte 0 of the
        /// record.
        /// </summary>
        public ProductionDataType0xE6F437C2(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { header = new ProductionDataHeader(underlying, bitIdx); }
        public ProductionDataType0xE6F437C2(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zeroed 20-byte buffer, so every field reads as zero until set.
        /// </summary>
        public ProductionDataType0xE6F437C2() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendLine($"{i}header: # ProductionDataHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((i + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_code:X8}" : id_code);
            sb.AppendFormat((i + "crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc:X8}" : crc);
            return sb.ToString().Trim('\n');
        }
    }
}
