/*
 * Lays a 44-byte log-timing answer record over a shared Memory<byte>. A CynotoHeader view covers
 * bytes 0 to 3, and three four-element array views cover the rest, all created in the constructor
 * over the same memory. PrettyPrint prints each one under its own heading at a deeper indent.
 */
using System;
using System.Text;
using Util;

namespace Util.Garvevex.main_cmds;

public class CynotoAnswerSSP_GetLogTimingInfo_Data : StructWrapper
{
    public const int SizeBits = 352;
    public const int SizeBytes = 44;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly CynotoHeader header_ = null!;

    public CynotoHeader header => header_!;
    private readonly ArrayWrapper<ushort> tick_frq_ = null!;

    public ArrayWrapper<ushort> tick_frq => tick_frq_!;
    private readonly ArrayWrapper<uint> ms_since_boot_ = null!;

    public ArrayWrapper<uint> ms_since_boot => ms_since_boot_!;
    private readonly ArrayWrapper<uint> src_seconds_since_1970_ = null!;

    public ArrayWrapper<uint> src_seconds_since_1970 => src_seconds_since_1970_!;

    public CynotoAnswerSSP_GetLogTimingInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header_ = new(underlying, bitIdx);
        // Offsets are bit positions: tick_frq starts at bit 32, which is byte 4, and its 4 ushorts
        // fill bytes 4 to 11.
        tick_frq_ = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 4);
        // Bit 96 is byte 12, and 4 uints fill bytes 12 to 27.
        ms_since_boot_ = new ArrayWrapper<uint>(96 + bitIdx, underlying, 4);
        // Bit 224 is byte 28, and 4 uints fill bytes 28 to 43, ending at SizeBytes 44.
        src_seconds_since_1970_ = new ArrayWrapper<uint>(224 + bitIdx, underlying, 4);
    }

    public CynotoAnswerSSP_GetLogTimingInfo_Data() : this(new byte[SizeBytes], 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        var builder = new StringBuilder();

        builder.AppendLine($"{spaces}header: # CynotoHeader");
        builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
        builder.AppendLine($"{spaces}tick_frq: # ushort");
        builder.AppendLine($"{tick_frq.PrettyPrint(indent+2, hex)}");
        builder.AppendLine($"{spaces}ms_since_boot: # uint");
        builder.AppendLine($"{ms_since_boot.PrettyPrint(indent+2, hex)}");
        builder.AppendLine($"{spaces}src_seconds_since_1970: # uint");
        builder.AppendLine($"{src_seconds_since_1970.PrettyPrint(indent+2, hex)}");

        return builder.ToString().Trim('\n')!;
    }
}
