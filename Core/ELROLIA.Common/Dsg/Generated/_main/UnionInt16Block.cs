namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using System.Buffers.Binary;


public class UnionInt16Block : StructWrapper
{
    public const int SizeBits = UnionInt16Block.SizeBytes * 8;
    public const int SizeBytes = 2;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<sbyte> i8 { get; }
    public ArrayWrapper<byte> u8 { get; }
    public ArrayWrapper<short> i16 { get; }
    public ArrayWrapper<ushort> u16 { get; }
    public UnionInt16Block(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The same byte 0xFF reads as 255 through u8 and as -1 through i8; only the interpretation
        // differs.
        i8 = new ArrayWrapper<sbyte>(0x0 + bitIdx, underlying, 0x2);
        u8 = new ArrayWrapper<byte>(0x0 + bitIdx, underlying, 0x2);
        // One 2-byte element covers the whole block, just as the two 1-byte elements above do.
        i16 = new ArrayWrapper<short>(0x0 + bitIdx, underlying, 0x1);
        u16 = new ArrayWrapper<ushort>(0x0 + bitIdx, underlying, 0x1);
    }
    public UnionInt16Block(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public UnionInt16Block()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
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
        return sb.ToString().Trim('\n');
    }
}
