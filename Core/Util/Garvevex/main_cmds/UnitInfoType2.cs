/*
 * Wraps a 56-byte unit info record in a shared Memory<byte>, with no copying. A UnitInfoHeader
 * view is built at the record's start, and the extra fields follow from byte 44: prod_calib_crc as
 * a u32, four single bytes at 48 to 51, and serial_nr as a u32 at 52, ending exactly at SizeBytes.
 * Setters write straight into the caller's buffer, and PrettyPrint prints the header nested, then
 * each field in layout order.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds;

public class UnitInfoType2 : StructWrapper
{
    public const int SizeBits = 448;
    public const int SizeBytes = 56;
    private readonly UnitInfoHeader _header;
        
    protected override int SizeBytesLocal => SizeBytes;
        
    public UnitInfoHeader header => _header;
    /// <summary>
    /// The first own field starts at byte 44, the same length UnitInfoType1 reports as its
    /// SizeBytes, so the first 44 bytes have the same length in both types.
    /// </summary>
    public uint prod_calib_crc
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 44);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 44, value);
    }
        
    public byte pd_ok
    {
        get => Underlying.Span[BytePtr + 48 + 0];
        set => Underlying.Span[BytePtr + 48 + 0] = value;
    }
        
    public byte hw_version
    {
        get => Underlying.Span[BytePtr + 49 + 0];
        set => Underlying.Span[BytePtr + 49 + 0] = value;
    }
        
    public byte hw_variant
    {
        get => Underlying.Span[BytePtr + 50 + 0];
        set => Underlying.Span[BytePtr + 50 + 0] = value;
    }
        
    public byte calib_data_type
    {
        get => Underlying.Span[BytePtr + 51 + 0];
        set => Underlying.Span[BytePtr + 51 + 0] = value;
    }
        
    /// <summary>
    /// The last four bytes, 52 to 55; with SizeBytes 56 nothing follows.
    /// </summary>
    public uint serial_nr
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 52);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 52, value);
    }
        
    #region Constructor
    public UnitInfoType2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new UnitInfoHeader(underlying, bitIdx);
    }
    /// <summary>
    /// Allocates a zeroed 56-byte buffer at bit 0.
    /// </summary>
    public UnitInfoType2() : this(new byte[SizeBytes], 0) {}
    #endregion
        
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sIndent = new string(' ', indent);
        var sb = new StringBuilder();
            
        sb.AppendLine($"{sIndent}header: # UnitInfoHeader")
            .AppendLine($"{header.PrettyPrint(indent+2, hex:hex)}");
        sb.AppendFormat((sIndent + "prod_calib_crc:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{prod_calib_crc:X8}" : prod_calib_crc);
        sb.AppendFormat((sIndent + "pd_ok:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{pd_ok:X2}" : pd_ok);
        sb.AppendFormat((sIndent + "hw_version:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{hw_version:X2}" : hw_version);
        sb.AppendFormat((sIndent + "hw_variant:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{hw_variant:X2}" : hw_variant);
        sb.AppendFormat((sIndent + "calib_data_type:").PadRight(40) + "{0,-30} # u8\n", 
            hex ? $"0x{calib_data_type:X2}" : calib_data_type);
        sb.AppendFormat((sIndent + "serial_nr:").PadRight(40) + "{0,-30} # u32\n", 
            hex ? $"0x{serial_nr:X8}" : serial_nr);
            
        return sb.ToString().Trim('\n');
    }
}
