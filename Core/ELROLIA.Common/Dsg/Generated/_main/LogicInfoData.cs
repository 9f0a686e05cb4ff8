/*
 * Exposes a 16-byte record as a single array, dbgInfo, of four uint elements that starts at the
 * record's first bit and covers all of it; PrettyPrint shows the array under its own heading.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

public class LogicInfoData : StructWrapper
{
    public const int SizeBits = 128;
    public const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;

    /// [offset: 8 * 0]
    public ArrayWrapper<uint> dbgInfo { get; }

    public LogicInfoData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // 4 elements of 4 bytes give the 16 bytes of SizeBytes, so the array and the record end
        // together.
        dbgInfo = new ArrayWrapper<uint>(bitIdx, underlying, 4);
    }

    public LogicInfoData(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// The new 16-byte buffer is zero-filled, so all four elements start as 0.
    /// </summary>
    public LogicInfoData() : this(new Memory<byte>(new byte[16]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"{spaces}{nameof(dbgInfo)}: # uint");
        sb.AppendLine($"{dbgInfo.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
