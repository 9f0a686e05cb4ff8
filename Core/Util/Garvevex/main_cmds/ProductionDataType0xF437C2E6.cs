/*
 * Wraps a 24-byte production data record held in a shared Memory<byte>, with no copying. A
 * ProductionDataHeader view starts at the record's own position. id_code is the u32 at byte 12,
 * product_sub_nr and product_main_nr are the bytes at 16 and 17, pad covers 18 and 19, and crc is
 * the u32 at 20, ending exactly at SizeBytes. PrettyPrint nests the header and pad two spaces
 * deeper and prints the scalars as aligned lines.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds;

public class ProductionDataType0xF437C2E6 : StructWrapper
{
    public const int SizeBits = 192;
    public const int SizeBytes = 24;
    private readonly ProductionDataHeader _header;
    private readonly ArrayWrapper<byte> _pad;
        
    protected override int SizeBytesLocal => SizeBytes;
        
    public ProductionDataHeader header => _header;
    public uint id_code
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value);
    }
        
    /// <summary>
    /// The sub number comes first, at 16, before the main number at 17; swapping these offsets
    /// would swap the printed values.
    /// </summary>
    public byte product_sub_nr
    {
        get => Underlying.Span[BytePtr + 16 + 0];
        set => Underlying.Span[BytePtr + 16 + 0] = value;
    }
        
    public byte product_main_nr
    {
        get => Underlying.Span[BytePtr + 17 + 0];
        set => Underlying.Span[BytePtr + 17 + 0] = value;
    }
        
    public ArrayWrapper<byte> pad => _pad;
    public uint crc
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 20);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 20, value);
    }
        
    #region Constructor
    public ProductionDataType0xF437C2E6(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new ProductionDataHeader(underlying, bitIdx);
        // Bit 144 is byte 18, and the view holds two bytes, filling 18 to 19 so crc stays 4-byte
        // aligned at 20; the offset is added to bitIdx, so it shifts with the record.
        _pad = new ArrayWrapper<byte>(144 + bitIdx, underlying, new[] { 2 });
    }
    /// <summary>
    /// Allocates a zeroed 24-byte buffer at bit 0.
    /// </summary>
    public ProductionDataType0xF437C2E6() : this(new byte[SizeBytes], 0) {}
    #endregion
        
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sIndent = new string(' ', indent);
        var sb = new StringBuilder();
            
        sb.AppendLine($"{sIndent}header: # ProductionDataHeader")
            .AppendLine($"{header.PrettyPrint(indent+2, hex:hex)}");
        sb.AppendFormat((sIndent + "id_code:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{id_code:X8}" : id_code);
        sb.AppendFormat((sIndent + "product_sub_nr:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{product_sub_nr:X2}" : product_sub_nr);
        sb.AppendFormat((sIndent + "product_main_nr:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{product_main_nr:X2}" : product_main_nr);
        sb.AppendLine($"{sIndent}pad: # byte")
            .AppendLine($"{pad.PrettyPrint(indent+2, hex:hex)}");
        sb.AppendFormat((sIndent + "crc:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{crc:X8}" : crc);
            
        return sb.ToString().Trim('\n');
    }
}
