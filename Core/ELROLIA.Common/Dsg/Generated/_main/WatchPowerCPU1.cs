namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using static global::Util.ByteArrayExtensions;
using System.Buffers.Binary;


public class WatchPowerCPU1 : StructWrapper
{
    public const int SizeBits = WatchPowerCPU1.SizeBytes * 8;
    public const int SizeBytes = 8;
    /// <summary>
    /// Returns the literal 8, the same value as SizeBytes.
    /// </summary>
    protected override int SizeBytesLocal => 8;
    public ushort totalCnt { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set(BytePtr, value); }
    public ushort sameCnt { get => Underlying.Get<ushort>(BytePtr+2); set => Underlying.Set(BytePtr+2, value); }
    /// <summary>
    /// A stored byte with no matching enum member still converts; the property then returns that
    /// number typed as the enum.
    /// </summary>
    public WATCHPOWERFILTERSTATE filterState { get => (WATCHPOWERFILTERSTATE)Underlying.Get<byte>(BytePtr+4); set => Underlying.Set(BytePtr+4, (byte)value); }
    public WATCHPOWERRAWSTATE rawState { get => (WATCHPOWERRAWSTATE)Underlying.Get<byte>(BytePtr+5); set => Underlying.Set(BytePtr+5, (byte)value); }
    /// <summary>
    /// Sits at byte 6, between rawState and otherCPUFilterState, and uses the same enum type as
    /// rawState.
    /// </summary>
    public WATCHPOWERRAWSTATE preRawState { get => (WATCHPOWERRAWSTATE)Underlying.Get<byte>(BytePtr+6); set => Underlying.Set(BytePtr+6, (byte)value); }
    public WATCHPOWERFILTERSTATE otherCPUFilterState { get => (WATCHPOWERFILTERSTATE)Underlying.Get<byte>(BytePtr+7); set => Underlying.Set(BytePtr+7, (byte)value); }
    public WatchPowerCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        
    }
    public WatchPowerCPU1(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public WatchPowerCPU1()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((prefix + "totalCnt:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{totalCnt:X4}" : totalCnt);
        sb.AppendFormat((prefix + "sameCnt:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sameCnt:X4}" : sameCnt);
        // Without hex, the enum is formatted by its ToString, which shows a member name, or the
        // bare number for an undefined value; with hex, it is cast back to byte, so 3 prints as
        // 0x03.
        sb.AppendFormat((prefix + "filterState:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)filterState:X2}" : filterState);
        sb.AppendFormat((prefix + "rawState:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)rawState:X2}" : rawState);
        sb.AppendFormat((prefix + "preRawState:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)preRawState:X2}" : preRawState);
        sb.AppendFormat((prefix + "otherCPUFilterState:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)otherCPUFilterState:X2}" : otherCPUFilterState);
        return sb.ToString().Trim('\n');
    }
}
