/*
 * Composes a 612-byte debug block from four nested records placed at increasing offsets in one
 * buffer. Each record is built at its own bit offset, so all of them read and write the same
 * memory. PrettyPrint prints each record under a header, two spaces further in.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;

public class CPU1CommDebugInfo : StructWrapper
{
    public const int SizeBits = 4896;
    public const int SizeBytes = 612;
    protected override int SizeBytesLocal => SizeBytes;
    public CPU1CommDebugInfoGBC gbc { get; }
    public CPU1CommDebugInfoRadio rf { get; }
    public CPU1CommDebugInfoRadioSimpleCan simple_can_mems { get; }
    public RadioDbgStat rf_dbg { get; }
    public CPU1CommDebugInfo(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        gbc = new CPU1CommDebugInfoGBC(underlying, bitIdx);
        // Bit 640 is byte 80, bit 1152 is byte 144 and bit 2688 is byte 336, so these starts leave
        // 80, 64 and 192 bytes for gbc, rf and simple_can_mems.
        rf = new CPU1CommDebugInfoRadio(underlying, 640 + bitIdx);
        simple_can_mems = new CPU1CommDebugInfoRadioSimpleCan(underlying, 1152 + bitIdx);
        // rf_dbg runs from byte 336 to the end at 612, which is 276 bytes.
        rf_dbg = new RadioDbgStat(underlying, 2688 + bitIdx);
    }
    public CPU1CommDebugInfo(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    public CPU1CommDebugInfo()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}gbc: # CPU1CommDebugInfoGBC");
        sb.AppendLine($"{gbc.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}rf: # CPU1CommDebugInfoRadio");
        sb.AppendLine($"{rf.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}simple_can_mems: # CPU1CommDebugInfoRadioSimpleCan");
        sb.AppendLine($"{simple_can_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}rf_dbg: # RadioDbgStat");
        sb.AppendLine($"{rf_dbg.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
