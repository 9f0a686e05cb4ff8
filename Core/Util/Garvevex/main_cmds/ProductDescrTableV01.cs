/*
 * Gives typed read and write access to a 112-byte product description table held in a shared
 * Memory<byte>, without copying it. Each scalar property reads or writes its field at a fixed byte
 * offset from BytePtr, so every change lands directly in the caller's buffer. A
 * ProductDescrTableHeader view is built at the table's own start position and covers its leading
 * bytes. Two ArrayWrapper<byte> views cover the signature and reserved byte runs. PrettyPrint
 * walks the fields in layout order and renders them as indented, column-aligned name and value
 * lines, nesting the header and both arrays two spaces deeper.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// Byte layout: header from 0, eight single bytes at 16 to 23, sw_signature at 24 to 39, flags at
/// 40 to 43, four timeout bytes at 44 to 47, twelve u32 fields from 48 to 95, two u16 fields at 96
/// and 98, reserved at 100 to 107, and crc at 108 to 111, ending exactly at SizeBytes.
/// </summary>
public class ProductDescrTableV01 : StructWrapper
{
    /// <summary>
    /// SizeBits must stay equal to SizeBytes times eight (112 * 8 = 896); change both together if
    /// the layout grows.
    /// </summary>
    public const int SizeBits = 896;
    public const int SizeBytes = 112;
    private readonly ProductDescrTableHeader _header;
    private readonly ArrayWrapper<byte> _swSignature;
    private readonly ArrayWrapper<byte> _reserved;
        
    protected override int SizeBytesLocal => SizeBytes;
        
    /// <summary>
    /// The header is a view over the same buffer starting where this table starts, so its fields
    /// and this table's leading bytes are the same storage; the first field of this class begins at
    /// offset 16.
    /// </summary>
    public ProductDescrTableHeader header => _header;
        
    /// <summary>
    /// These single-byte fields index Underlying.Span directly, so a table placed too close to the
    /// end of the buffer throws IndexOutOfRangeException on access rather than at construction.
    /// </summary>
    public byte my_cpu_nr
    {
        get => Underlying.Span[BytePtr + 16 + 0];
        set => Underlying.Span[BytePtr + 16 + 0] = value;
    }
        
    public byte first_direct_cpu
    {
        get => Underlying.Span[BytePtr + 17 + 0];
        set => Underlying.Span[BytePtr + 17 + 0] = value;
    }
        
    public byte num_direct_cpu
    {
        get => Underlying.Span[BytePtr + 18 + 0];
        set => Underlying.Span[BytePtr + 18 + 0] = value;
    }
        
    public byte first_indirect_cpu
    {
        get => Underlying.Span[BytePtr + 19 + 0];
        set => Underlying.Span[BytePtr + 19 + 0] = value;
    }
        
    public byte num_indirect_cpu
    {
        get => Underlying.Span[BytePtr + 20 + 0];
        set => Underlying.Span[BytePtr + 20 + 0] = value;
    }
        
    public byte first_optional_direct_cpu
    {
        get => Underlying.Span[BytePtr + 21 + 0];
        set => Underlying.Span[BytePtr + 21 + 0] = value;
    }
        
    public byte max_optional_direct_cpu
    {
        get => Underlying.Span[BytePtr + 22 + 0];
        set => Underlying.Span[BytePtr + 22 + 0] = value;
    }
        
    public byte max_std_pkt_len
    {
        get => Underlying.Span[BytePtr + 23 + 0];
        set => Underlying.Span[BytePtr + 23 + 0] = value;
    }
        
    /// <summary>
    /// Sixteen raw bytes at offsets 24 to 39 (bit 192 relative to the table), directly before
    /// flags.
    /// </summary>
    public ArrayWrapper<byte> sw_signature => _swSignature;
    /// <summary>
    /// Stored as a u32 and cast to and from the enum, so bits with no named PROD_DESCR_FLAGS member
    /// are kept unchanged through a get and set round trip.
    /// </summary>
    public PROD_DESCR_FLAGS flags
    {
        get => (PROD_DESCR_FLAGS)ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 40);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 40, (uint)value);
    }
        
    /// <summary>
    /// Four one-byte timeout values packed at offsets 44 to 47, which keeps flash_start 4-byte
    /// aligned at 48.
    /// </summary>
    public byte tmo_general
    {
        get => Underlying.Span[BytePtr + 44 + 0];
        set => Underlying.Span[BytePtr + 44 + 0] = value;
    }
        
    public byte tmo_reflash
    {
        get => Underlying.Span[BytePtr + 45 + 0];
        set => Underlying.Span[BytePtr + 45 + 0] = value;
    }
        
    public byte tmo_restart
    {
        get => Underlying.Span[BytePtr + 46 + 0];
        set => Underlying.Span[BytePtr + 46 + 0] = value;
    }
        
    public byte tmo_long_op
    {
        get => Underlying.Span[BytePtr + 47 + 0];
        set => Underlying.Span[BytePtr + 47 + 0] = value;
    }
        
    /// <summary>
    /// The twelve u32 fields from here to memmap_ptr sit back to back at 48, 52, … 92; their byte
    /// order is whatever ByteArrayExtensions uses for uint.
    /// </summary>
    public uint flash_start
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 48);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 48, value);
    }
        
    public uint bootloader_size
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 52);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 52, value);
    }
        
    public uint total_prg_flash_size
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 56);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 56, value);
    }
        
    public uint flash_crc_type
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 60);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 60, value);
    }
        
    public uint bootloader_crc
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 64);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 64, value);
    }
        
    public uint total_prg_crc
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 68);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 68, value);
    }
        
    public uint nrml_extbuf_ptr
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 72);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 72, value);
    }
        
    public uint nrml_extbuf_size
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 76);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 76, value);
    }
        
    public uint boot_extbuf_ptr
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 80);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 80, value);
    }
        
    public uint boot_extbuf_size
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 84);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 84, value);
    }
        
    public uint settings_ptr
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 88);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 88, value);
    }
        
    public uint memmap_ptr
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 92);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 92, value);
    }
        
    /// <summary>
    /// The two sizes are u16 even though the matching pointers are u32, so a value above 65535
    /// cannot be stored here.
    /// </summary>
    public ushort settings_size
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 96);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 96, value);
    }
        
    public ushort memmap_size
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 98);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 98, value);
    }
        
    /// <summary>
    /// Eight bytes at offsets 100 to 107 (bit 800), keeping crc at 108.
    /// </summary>
    public ArrayWrapper<byte> reserved => _reserved;
    /// <summary>
    /// crc occupies the final four bytes; it is stored as given, and nothing in this class
    /// recomputes it when other fields change.
    /// </summary>
    public uint crc
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 108);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 108, value);
    }
        
    /// <summary>
    /// bitIdx is a bit position into underlying; the array views receive it plus their own bit
    /// offset, so a table at bitIdx 64 puts sw_signature at bit 256 and reserved at bit 864.
    /// </summary>
    public ProductDescrTableV01(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new ProductDescrTableHeader(underlying, bitIdx);
        // The int array gives the view's dimensions: one dimension of 16 elements.
        _swSignature = new ArrayWrapper<byte>(192 + bitIdx, underlying, new[] { 16 });
        _reserved = new ArrayWrapper<byte>(800 + bitIdx, underlying, new[] { 8 });
    }
    /// <summary>
    /// Allocates a fresh zeroed 112-byte buffer at bit 0, so every field reads 0 until it is set.
    /// </summary>
    public ProductDescrTableV01() : this(new byte[SizeBytes], 0) {}

    /// <summary>
    /// Each scalar line is the label padded to 40 characters, then the value left-aligned in 30,
    /// then a type tag; hex mode pads to the field width, X2 for u8, X4 for u16 and X8 for u32, so
    /// tmo_general = 5 prints 0x05 and flash_start = 5 prints 0x00000005.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sIndent = new string(' ', indent);
        var sb = new StringBuilder();
            
        // Nested structures get a heading line and are printed with indent + 2, so they sit two
        // spaces deeper than this table's own fields.
        sb.AppendLine($"{sIndent}header: # ProductDescrTableHeader")
            .AppendLine($"{header.PrettyPrint(indent+2, hex:hex)}");
        sb.AppendFormat((sIndent + "my_cpu_nr:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{my_cpu_nr:X2}" : my_cpu_nr);
        sb.AppendFormat((sIndent + "first_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{first_direct_cpu:X2}" : first_direct_cpu);
        sb.AppendFormat((sIndent + "num_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{num_direct_cpu:X2}" : num_direct_cpu);
        sb.AppendFormat((sIndent + "first_indirect_cpu:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{first_indirect_cpu:X2}" : first_indirect_cpu);
        sb.AppendFormat((sIndent + "num_indirect_cpu:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{num_indirect_cpu:X2}" : num_indirect_cpu);
        sb.AppendFormat((sIndent + "first_optional_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{first_optional_direct_cpu:X2}" : first_optional_direct_cpu);
        sb.AppendFormat((sIndent + "max_optional_direct_cpu:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{max_optional_direct_cpu:X2}" : max_optional_direct_cpu);
        sb.AppendFormat((sIndent + "max_std_pkt_len:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{max_std_pkt_len:X2}" : max_std_pkt_len);
        sb.AppendLine($"{sIndent}sw_signature: # byte")
            .AppendLine($"{sw_signature.PrettyPrint(indent+2, hex:hex)}");
        // Hex mode casts back to uint so X8 prints the raw bits; otherwise the enum's own ToString
        // is used, giving member names or a plain number.
        sb.AppendFormat((sIndent + "flags:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{(uint)flags:X8}" : flags);
        sb.AppendFormat((sIndent + "tmo_general:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{tmo_general:X2}" : tmo_general);
        sb.AppendFormat((sIndent + "tmo_reflash:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{tmo_reflash:X2}" : tmo_reflash);
        sb.AppendFormat((sIndent + "tmo_restart:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{tmo_restart:X2}" : tmo_restart);
        sb.AppendFormat((sIndent + "tmo_long_op:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{tmo_long_op:X2}" : tmo_long_op);
        sb.AppendFormat((sIndent + "flash_start:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{flash_start:X8}" : flash_start);
        sb.AppendFormat((sIndent + "bootloader_size:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{bootloader_size:X8}" : bootloader_size);
        sb.AppendFormat((sIndent + "total_prg_flash_size:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{total_prg_flash_size:X8}" : total_prg_flash_size);
        sb.AppendFormat((sIndent + "flash_crc_type:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{flash_crc_type:X8}" : flash_crc_type);
        sb.AppendFormat((sIndent + "bootloader_crc:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{bootloader_crc:X8}" : bootloader_crc);
        sb.AppendFormat((sIndent + "total_prg_crc:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{total_prg_crc:X8}" : total_prg_crc);
        sb.AppendFormat((sIndent + "nrml_extbuf_ptr:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{nrml_extbuf_ptr:X8}" : nrml_extbuf_ptr);
        sb.AppendFormat((sIndent + "nrml_extbuf_size:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{nrml_extbuf_size:X8}" : nrml_extbuf_size);
        sb.AppendFormat((sIndent + "boot_extbuf_ptr:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{boot_extbuf_ptr:X8}" : boot_extbuf_ptr);
        sb.AppendFormat((sIndent + "boot_extbuf_size:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{boot_extbuf_size:X8}" : boot_extbuf_size);
        sb.AppendFormat((sIndent + "settings_ptr:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{settings_ptr:X8}" : settings_ptr);
        sb.AppendFormat((sIndent + "memmap_ptr:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{memmap_ptr:X8}" : memmap_ptr);
        sb.AppendFormat((sIndent + "settings_size:").PadRight(40) + "{0,-30} # u16\n", 
            hex ? $"0x{settings_size:X4}" : settings_size);
        sb.AppendFormat((sIndent + "memmap_size:").PadRight(40) + "{0,-30} # u16\n", 
            hex ? $"0x{memmap_size:X4}" : memmap_size);
        sb.AppendLine($"{sIndent}reserved: # byte")
            .AppendLine($"{reserved.PrettyPrint(indent+2, hex:hex)}");
        sb.AppendFormat((sIndent + "crc:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{crc:X8}" : crc);
            
        // Trim('\n') drops the newline left by the last AppendFormat, so a caller embedding this
        // text with AppendLine gets no blank line.
        return sb.ToString().Trim('\n');
    }
}
