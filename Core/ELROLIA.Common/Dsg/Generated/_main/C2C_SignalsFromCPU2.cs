/*
 * Has the same layout as C2C_SignalsFromCPU1: 24 bytes viewed as six 32-bit UnionIntBlock entries,
 * read and written in place, with PrettyPrint showing the array under a single header.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;

public class C2C_SignalsFromCPU2 : StructWrapper
{
    public const int SizeBits = 192;
    public const int SizeBytes = 24;
    protected override int SizeBytesLocal => SizeBytes;
    public CompoundArrayWrapper<UnionIntBlock> d { get; }
    public C2C_SignalsFromCPU2(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Six entries of 32 bits from bitIdx: 6 × 4 = 24 bytes, the whole struct.
        d = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, 32, underlying, 6);
    }
    /// <summary>
    /// Wraps the given array without copying it.
    /// </summary>
    public C2C_SignalsFromCPU2(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    public C2C_SignalsFromCPU2()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}d: # UnionIntBlock");
        sb.AppendLine($"{d.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
