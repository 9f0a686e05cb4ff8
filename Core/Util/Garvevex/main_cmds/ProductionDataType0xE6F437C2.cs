/*
 * Wraps a 20-byte production data record held in a shared Memory<byte>, with no copying. A
 * ProductionDataHeader view is built at the record's own start, id_code is the u32 at byte 12 and
 * crc the u32 at byte 16, ending exactly at SizeBytes. Setters write straight into the caller's
 * buffer. PrettyPrint prints the header two spaces deeper, then both u32 fields as aligned lines.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds;

public class ProductionDataType0xE6F437C2 : StructWrapper
{
    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    private readonly ProductionDataHeader _header;
        
    protected override int SizeBytesLocal => SizeBytes;
        
    public ProductionDataHeader header => _header;
    public uint id_code
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value);
    }
        
    /// <summary>
    /// crc is stored as given; setting id_code does not change it.
    /// </summary>
    public uint crc
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 16);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 16, value);
    }
        
    #region Constructor
    public ProductionDataType0xE6F437C2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new ProductionDataHeader(underlying, bitIdx);
    }
    /// <summary>
    /// Allocates a zeroed 20-byte buffer at bit 0, so both fields read 0 until set.
    /// </summary>
    public ProductionDataType0xE6F437C2() : this(new byte[SizeBytes], 0) {}
    #endregion
        
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sIndent = new string(' ', indent);
        var sb = new StringBuilder();
            
        sb.AppendLine($"{sIndent}header: # ProductionDataHeader")
            .AppendLine($"{header.PrettyPrint(indent+2, hex:hex)}");
        sb.AppendFormat((sIndent + "id_code:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{id_code:X8}" : id_code);
        sb.AppendFormat((sIndent + "crc:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{crc:X8}" : crc);
            
        return sb.ToString().Trim('\n');
    }
}
