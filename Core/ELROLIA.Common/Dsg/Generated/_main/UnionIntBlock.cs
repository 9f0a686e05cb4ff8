namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using System.Buffers.Binary;


public class UnionIntBlock : StructWrapper
{
    public const int SizeBits = UnionIntBlock.SizeBytes * 8;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<sbyte> i8 { get; }
    public ArrayWrapper<byte> u8 { get; }
    public ArrayWrapper<short> i16 { get; }
    public ArrayWrapper<ushort> u16 { get; }
    public ArrayWrapper<int> i32 { get; }
    public ArrayWrapper<uint> u32 { get; }
    public UnionIntBlock(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The counts make each view span exactly SizeBytes: 4×1, 2×2 and 1×4 bytes.
        i8 = new ArrayWrapper<sbyte>(0x0 + bitIdx, underlying, 0x4);
        u8 = new ArrayWrapper<byte>(0x0 + bitIdx, underlying, 0x4);
        i16 = new ArrayWrapper<short>(0x0 + bitIdx, underlying, 0x2);
        u16 = new ArrayWrapper<ushort>(0x0 + bitIdx, underlying, 0x2);
        // The bit pattern 0xFFFFFFFF reads as -1 through i32 and as 4294967295 through u32.
        i32 = new ArrayWrapper<int>(0x0 + bitIdx, underlying, 0x1);
        u32 = new ArrayWrapper<uint>(0x0 + bitIdx, underlying, 0x1);
    }
    public UnionIntBlock(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public UnionIntBlock()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    /// <summary>
    /// Every view covers the same four bytes, so the output shows one value several ways, each
    /// array nested two spaces deeper than its heading.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}i8: # sbyte");
        sb.AppendLine($"{i8.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}u8: # byte");
        sb.AppendLine($"{u8.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}i16: # short");
        sb.AppendLine($"{i16.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}u16: # ushort");
        sb.AppendLine($"{u16.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}i32: # int");
        sb.AppendLine($"{i32.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}u32: # uint");
        sb.AppendLine($"{u32.PrettyPrint(indent+2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
