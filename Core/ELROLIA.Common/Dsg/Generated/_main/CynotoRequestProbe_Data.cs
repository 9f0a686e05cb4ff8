/*
 * Views the 4-byte Probe request, which holds only a header wrapper placed at the struct's own bit
 * index over the same buffer; PrettyPrint nests the header's output two spaces deeper.
 */
using ELROLIA.Common.Util;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;
/// <summary>
/// Probe
/// </summary>
public class CynotoRequestProbe_Data : StructWrapper
{
    /// <summary>
    /// 8*4 = 32 bits, so SizeBytes is 4, the same value SizeBytesLocal returns.
    /// </summary>
    public const int SizeBits = 8*4;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => 4;
    public CynotoHeader header { get; }
    public CynotoRequestProbe_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }
    public CynotoRequestProbe_Data(byte[] data): this(new Memory<byte>(data),0) {}
    public CynotoRequestProbe_Data(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.AppendLine($"{spc}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
