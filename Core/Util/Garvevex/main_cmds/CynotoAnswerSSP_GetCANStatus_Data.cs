/*
 * Maps a 24-byte answer record onto a shared Memory<byte> so its fields are read and written in
 * place: a nested CynotoHeader covers the first 4 bytes, the other fields sit at fixed byte
 * offsets from BytePtr, and PrettyPrint renders them as aligned lines.
 */
using System;
using System.Text;
using Util;

namespace Util.Garvevex.main_cmds;

public class CynotoAnswerSSP_GetCANStatus_Data : StructWrapper
{
    public const int SizeBits = 192;
    public const int SizeBytes = 24;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly CynotoHeader header_ = null!;

    public CynotoHeader header => header_!;
    /// <summary>
    /// Four uints at bytes 4, 8, 12 and 16, plus two ushorts at 20 and 22, end exactly at
    /// SizeBytes, 24.
    /// </summary>
    public uint can_reg_ctl { get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
    public uint can_reg_stat { get => Underlying.Get<uint>(BytePtr + 8); set => Underlying.Set(BytePtr + 8, value); }
    public uint can_reg_tstat { get => Underlying.Get<uint>(BytePtr + 12); set => Underlying.Set(BytePtr + 12, value); }
    public uint can_reg_err { get => Underlying.Get<uint>(BytePtr + 16); set => Underlying.Set(BytePtr + 16, value); }
    public ushort baud { get => Underlying.Get<ushort>(BytePtr + 20); set => Underlying.Set(BytePtr + 20, value); }
    public ushort reserved { get => Underlying.Get<ushort>(BytePtr + 22); set => Underlying.Set(BytePtr + 22, value); }

    public CynotoAnswerSSP_GetCANStatus_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The header shares this record's memory and start bit, so writes through it change bytes
        // 0 to 3 of this record.
        header_ = new(underlying, bitIdx);
    }

    public CynotoAnswerSSP_GetCANStatus_Data() : this(new byte[SizeBytes], 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        var builder = new StringBuilder();

        builder.AppendLine($"{spaces}header: # CynotoHeader");
        builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
        // Names are padded to 40 columns and values to 30; with hex set, X8 shows a u32 of 255 as
        // 0x000000FF.
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"can_reg_ctl:", hex ? $"0x{can_reg_ctl:X8}" : can_reg_ctl);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"can_reg_stat:", hex ? $"0x{can_reg_stat:X8}" : can_reg_stat);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"can_reg_tstat:", hex ? $"0x{can_reg_tstat:X8}" : can_reg_tstat);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"can_reg_err:", hex ? $"0x{can_reg_err:X8}" : can_reg_err);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"baud:", hex ? $"0x{baud:X4}" : baud);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"reserved:", hex ? $"0x{reserved:X4}" : reserved);

        // Trimming newlines lets a parent embed this text with AppendLine without leaving blank
        // lines.
        return builder.ToString().Trim('\n')!;
    }
}
