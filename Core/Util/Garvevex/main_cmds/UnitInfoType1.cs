/*
 * Wraps a 44-byte unit info record in a shared Memory<byte> but exposes only its UnitInfoHeader
 * view, built at the record's own start position. PrettyPrint prints just that header, two spaces
 * deeper. SizeBytes still reports the full 44 bytes regardless of how many the header reads.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds;

public class UnitInfoType1 : StructWrapper
{
    public const int SizeBits = 352;
    public const int SizeBytes = 44;
    private readonly UnitInfoHeader _header;
        
    protected override int SizeBytesLocal => SizeBytes;
        
    public UnitInfoHeader header => _header;
        
    #region Constructor
    public UnitInfoType1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new UnitInfoHeader(underlying, bitIdx);
    }
    /// <summary>
    /// Allocates a zeroed 44-byte buffer at bit 0.
    /// </summary>
    public UnitInfoType1() : this(new byte[SizeBytes], 0) {}
    #endregion
        
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sIndent = new string(' ', indent);
        var sb = new StringBuilder();
            
        sb.AppendLine($"{sIndent}header: # UnitInfoHeader")
            .AppendLine($"{header.PrettyPrint(indent+2, hex:hex)}");
            
        return sb.ToString().Trim('\n');
    }
}
