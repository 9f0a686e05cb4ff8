/*
 * Lays a 112-byte description table over a shared buffer. The table holds a
 * ProductDescrTableHeader at the start and, from byte 16, eight single-byte fields. These are
 * followed by a 16-byte sw_signature, a u32 flags enum, four one-byte tmo values, twelve u32
 * words, two u16 sizes, eight reserved bytes and a trailing u32 crc. Scalars are read and written
 * in place at byte offsets from BytePtr; the three nested wrappers are built once in the
 * constructor over the same memory at bit offsets. PrettyPrint emits every field in layout order
 * and recurses two spaces deeper for nested parts.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class ProductDescrTableV01 : StructWrapper
    {
        public const int SizeBits = 896;
        public const int SizeBytes = 112;
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// header is built at the table's own bit index, so it starts at byte 0; the first scalar
        /// after it is at byte 16.
        /// </summary>
        public ProductDescrTableHeader header { get; }
        /// <summary>
        /// Bytes 16 to 23 are single bytes indexed directly in the span. They need no byte-order
        /// conversion, and setting one changes only that byte.
        /// </summary>
        public byte my_cpu_nr { get => Underlying.Span[BytePtr + 16]; set => Underlying.Span[BytePtr + 16] = value; }
        public byte first_direct_cpu { get => Underlying.Span[BytePtr + 17]; set => Underlying.Span[BytePtr + 17] = value; }
        public byte num_direct_cpu { get => Underlying.Span[BytePtr + 18]; set => Underlying.Span[BytePtr + 18] = value; }
        public byte first_indirect_cpu { get => Underlying.Span[BytePtr + 19]; set => Underlying.Span[BytePtr + 19] = value; }
        public byte num_indirect_cpu { get => Underlying.Span[BytePtr + 20]; set => Underlying.Span[BytePtr + 20] = value; }
        public byte first_optional_direct_cpu { get => Underlying.Span[BytePtr + 21]; set => Underlying.Span[BytePtr + 21] = value; }
        public byte max_optional_direct_cpu { get => Underlying.Span[BytePtr + 22]; set => Underlying.Span[BytePtr + 22] = value; }
        public byte max_std_pkt_len { get => Underlying.Span[BytePtr + 23]; set => Underlying.Span[BytePtr + 23] = value; }
        /// <summary>
        /// sw_signature covers bytes 24 to 39 (bit 192 / 8 = 24, plus 16 bytes), ending where flags
        /// begins at byte 40.
        /// </summary>
        public ArrayWrapper<byte> sw_signature { get; }
        /// <summary>
        /// flags is stored as a raw u32 and cast to PROD_DESCR_FLAGS on get and back on set, so bit
        /// patterns with no named member are kept as they are.
        /// </summary>
        public PROD_DESCR_FLAGS flags { get => (PROD_DESCR_FLAGS)Underlying.Get<uint>(BytePtr + 40); set => Underlying.Set<uint>(BytePtr + 40, (uint)value); }
        /// <summary>
        /// The four tmo values fill bytes 44 to 47, which aligns the following u32 run on byte 48.
        /// </summary>
        public byte tmo_general { get => Underlying.Span[BytePtr + 44]; set => Underlying.Span[BytePtr + 44] = value; }
        public byte tmo_reflash { get => Underlying.Span[BytePtr + 45]; set => Underlying.Span[BytePtr + 45] = value; }
        public byte tmo_restart { get => Underlying.Span[BytePtr + 46]; set => Underlying.Span[BytePtr + 46] = value; }
        public byte tmo_long_op { get => Underlying.Span[BytePtr + 47]; set => Underlying.Span[BytePtr + 47] = value; }
        /// <summary>
        /// Bytes 48 to 95 hold twelve consecutive u32 words at 4-byte steps, from flash_start
        /// through memmap_ptr, each read and written through Underlying.Get/Set at its fixed
        /// offset.
        /// </summary>
        public uint flash_start { get => Underlying.Get<uint>(BytePtr + 48); set => Underlying.Set<uint>(BytePtr + 48, value); }
        public uint bootloader_size { get => Underlying.Get<uint>(BytePtr + 52); set => Underlying.Set<uint>(BytePtr + 52, value); }
        public uint total_prg_flash_size { get => Underlying.Get<uint>(BytePtr + 56); set => Underlying.Set<uint>(BytePtr + 56, value); }
        public uint flash_crc_type { get => Underlying.Get<uint>(BytePtr + 60); set => Underlying.Set<uint>(BytePtr + 60, value); }
        public uint bootloader_crc { get => Underlying.Get<uint>(BytePtr + 64); set => Underlying.Set<uint>(BytePtr + 64, value); }
        public uint total_prg_crc { get => Underlying.Get<uint>(BytePtr + 68); set => Underlying.Set<uint>(BytePtr + 68, value); }
        public uint nrml_extbuf_ptr { get => Underlying.Get<uint>(BytePtr + 72); set => Underlying.Set<uint>(BytePtr + 72, value); }
        public uint nrml_extbuf_size { get => Underlying.Get<uint>(BytePtr + 76); set => Underlying.Set<uint>(BytePtr + 76, value); }
        public uint boot_extbuf_ptr { get => Underlying.Get<uint>(BytePtr + 80); set => Underlying.Set<uint>(BytePtr + 80, value); }
        public uint boot_extbuf_size { get => Underlying.Get<uint>(BytePtr + 84); set => Underlying.Set<uint>(BytePtr + 84, value); }
        public uint settings_ptr { get => Underlying.Get<uint>(BytePtr + 88); set => Underlying.Set<uint>(BytePtr + 88, value); }
        public uint memmap_ptr { get => Underlying.Get<uint>(BytePtr + 92); set => Underlying.Set<uint>(BytePtr + 92, value); }
        /// <summary>
        /// Two u16 sizes sit at bytes 96 and 98. The 8 reserved bytes then fill 100 to 107.
        /// </summary>
        public ushort settings_size { get => Underlying.Get<ushort>(BytePtr + 96); set => Underlying.Set<ushort>(BytePtr + 96, value); }
        public ushort memmap_size { get => Underlying.Get<ushort>(BytePtr + 98); set => Underlying.Set<ushort>(BytePtr + 98, value); }
        public ArrayWrapper<byte> reserved { get; }
        /// <summary>
        /// crc takes the last four bytes, 108 to 111, so the layout ends exactly at SizeBytes =
        /// 112.
        /// </summary>
        public uint crc { get => Underlying.Get<uint>(BytePtr + 108); set => Underlying.Set<uint>(BytePtr + 108, value); }
        /// <summary>
        /// Nested bit offsets: sw_signature is at 192 (byte 24) with 16 elements, and reserved is
        /// at 800 (byte 100) with 8. All three nested wrappers receive the same underlying memory
        /// as the table.
        /// </summary>
        public ProductDescrTableV01(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { header = new ProductDescrTableHeader(underlying, bitIdx); sw_signature = new ArrayWrapper<byte>(192 + bitIdx, underlying, new int[] { 16 }); reserved = new ArrayWrapper<byte>(800 + bitIdx, underlying, new int[] { 8 }); }
        /// <summary>
        /// Wraps the caller's array from bit 0, so writes through the properties land in that
        /// array.
        /// </summary>
        public ProductDescrTableV01(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zeroed 112-byte buffer, so every field, including crc, reads as zero until
        /// set.
        /// </summary>
        public ProductDescrTableV01() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            // i is the indent prefix. Each label, including the prefix, is padded to 40 columns,
            // and each value is left-aligned in a 30-column field before its type tag.
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            // A nested part gets a heading line and then its own PrettyPrint output at indent + 2,
            // so each level of nesting adds two spaces.
            sb.AppendLine($"{i}header: # ProductDescrTableHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // In hex mode the digit count matches the field width: X2 for u8, X4 for u16 and X8
            // for u32. For example, my_cpu_nr = 5 prints 0x05 and settings_size = 300 prints
            // 0x012C; otherwise the plain number is printed.
            sb.AppendFormat((i + "my_cpu_nr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{my_cpu_nr:X2}" : my_cpu_nr);
            sb.AppendFormat((i + "first_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{first_direct_cpu:X2}" : first_direct_cpu);
            sb.AppendFormat((i + "num_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_direct_cpu:X2}" : num_direct_cpu);
            sb.AppendFormat((i + "first_indirect_cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{first_indirect_cpu:X2}" : first_indirect_cpu);
            sb.AppendFormat((i + "num_indirect_cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_indirect_cpu:X2}" : num_indirect_cpu);
            sb.AppendFormat((i + "first_optional_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{first_optional_direct_cpu:X2}" : first_optional_direct_cpu);
            sb.AppendFormat((i + "max_optional_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{max_optional_direct_cpu:X2}" : max_optional_direct_cpu);
            sb.AppendFormat((i + "max_std_pkt_len:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{max_std_pkt_len:X2}" : max_std_pkt_len);
            sb.AppendLine($"{i}sw_signature: # byte");
            sb.AppendLine($"{sw_signature.PrettyPrint(indent + 2, hex)}");
            // The enum is cast to its underlying uint first, so X8 prints all 32 bits.
            sb.AppendFormat((i + "flags:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)flags:X8}" : flags);
            sb.AppendFormat((i + "tmo_general:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tmo_general:X2}" : tmo_general);
            sb.AppendFormat((i + "tmo_reflash:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tmo_reflash:X2}" : tmo_reflash);
            sb.AppendFormat((i + "tmo_restart:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tmo_restart:X2}" : tmo_restart);
            sb.AppendFormat((i + "tmo_long_op:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tmo_long_op:X2}" : tmo_long_op);
            sb.AppendFormat((i + "flash_start:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{flash_start:X8}" : flash_start);
            sb.AppendFormat((i + "bootloader_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bootloader_size:X8}" : bootloader_size);
            sb.AppendFormat((i + "total_prg_flash_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{total_prg_flash_size:X8}" : total_prg_flash_size);
            sb.AppendFormat((i + "flash_crc_type:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{flash_crc_type:X8}" : flash_crc_type);
            sb.AppendFormat((i + "bootloader_crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bootloader_crc:X8}" : bootloader_crc);
            sb.AppendFormat((i + "total_prg_crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{total_prg_crc:X8}" : total_prg_crc);
            sb.AppendFormat((i + "nrml_extbuf_ptr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{nrml_extbuf_ptr:X8}" : nrml_extbuf_ptr);
            sb.AppendFormat((i + "nrml_extbuf_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{nrml_extbuf_size:X8}" : nrml_extbuf_size);
            sb.AppendFormat((i + "boot_extbuf_ptr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{boot_extbuf_ptr:X8}" : boot_extbuf_ptr);
            sb.AppendFormat((i + "boot_extbuf_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{boot_extbuf_size:X8}" : boot_extbuf_size);
            sb.AppendFormat((i + "settings_ptr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{settings_ptr:X8}" : settings_ptr);
            sb.AppendFormat((i + "memmap_ptr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{memmap_ptr:X8}" : memmap_ptr);
            sb.AppendFormat((i + "settings_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{settings_size:X4}" : settings_size);
            sb.AppendFormat((i + "memmap_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{memmap_size:X4}" : memmap_size);
            sb.AppendLine($"{i}reserved: # byte");
            sb.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((i + "crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc:X8}" : crc);
            // Every AppendFormat line ends in '\n'. Trim('\n') removes the one after crc so the
            // caller's AppendLine adds no blank line.
            return sb.ToString().Trim('\n');
        }
    }
}
