/*
 * Exposes a 12-byte record as one array, data, of three uint elements starting at the record's
 * first bit; with no scalar fields, every read or write goes through that wrapper.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

public class LogicQLog : StructWrapper
{
    public const int SizeBits = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    /// [offset: 8 * 0]
    public ArrayWrapper<uint> data { get; }

    public LogicQLog(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // 3 elements of 4 bytes give the 12 bytes of SizeBytes. In the byte[] constructor, the
        // parameter also named data shadows this property.
        data = new ArrayWrapper<uint>(bitIdx, underlying, 3);
    }

    public LogicQLog(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public LogicQLog() : this(new Memory<byte>(new byte[12]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"{spaces}{nameof(data)}: # uint");
        sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
