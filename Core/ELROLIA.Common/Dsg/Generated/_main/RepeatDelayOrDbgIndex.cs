namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using static global::Util.ByteArrayExtensions;
using System.Buffers.Binary;


public class RepeatDelayOrDbgIndex : StructWrapper
{
    public const int SizeBits = RepeatDelayOrDbgIndex.SizeBytes * 8;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<ushort> rpt_data { get; }
    /// <summary>
    /// Occupies the same four bytes that rpt_data's two elements cover.
    /// </summary>
    public uint dbg_data { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set(BytePtr, value); }
    public RepeatDelayOrDbgIndex(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        rpt_data = new ArrayWrapper<ushort>(0x0 + bitIdx, underlying, 0x2);
    }
    public RepeatDelayOrDbgIndex(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public RepeatDelayOrDbgIndex()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}rpt_data: # ushort");
        sb.AppendLine($"{rpt_data.PrettyPrint(indent+2, hex)}");
        // With hex set, the value is zero-padded to eight digits; for example, 4096 becomes
        // 0x00001000.
        sb.AppendFormat((prefix + "dbg_data:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{dbg_data:X8}" : dbg_data);
        return sb.ToString().Trim('\n');
    }
}
