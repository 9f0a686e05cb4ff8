/*
 * Lays a 52-byte fatal-error answer record over a shared Memory<byte>. A CynotoHeader view covers
 * bytes 0 to 3, scalar fields are read and written in place at fixed byte offsets from BytePtr,
 * and a four-element ushort array view covers bytes 12 to 19. Both nested views are built in the
 * constructor over the same memory, so a write through any of them changes the one buffer.
 * PrettyPrint walks the fields in layout order and hands the nested views a deeper indent.
 */
using System;
using System.Text;
using Util;

namespace Util.Garvevex.main_cmds;

public class CynotoAnswerSSP_GetFatalErrorInfo_Data : StructWrapper
{
    public const int SizeBits = 416;
    public const int SizeBytes = 52;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly CynotoHeader header_ = null!;

    public CynotoHeader header => header_!;
    public uint magic { get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
    public ushort error_code { get => Underlying.Get<ushort>(BytePtr + 8); set => Underlying.Set(BytePtr + 8, value); }
    public ushort same_counter { get => Underlying.Get<ushort>(BytePtr + 10); set => Underlying.Set(BytePtr + 10, value); }
    private readonly ArrayWrapper<ushort> fatal_errors_prev_ = null!;

    public ArrayWrapper<ushort> fatal_errors_prev => fatal_errors_prev_!;
    /// <summary>
    /// The args start at byte 20, right after the 8 bytes that the array takes at bytes 12 to 19.
    /// </summary>
    public uint arg0 { get => Underlying.Get<uint>(BytePtr + 20); set => Underlying.Set(BytePtr + 20, value); }
    public uint arg1 { get => Underlying.Get<uint>(BytePtr + 24); set => Underlying.Set(BytePtr + 24, value); }
    public uint arg2 { get => Underlying.Get<uint>(BytePtr + 28); set => Underlying.Set(BytePtr + 28, value); }
    public uint arg3 { get => Underlying.Get<uint>(BytePtr + 32); set => Underlying.Set(BytePtr + 32, value); }
    public ushort line { get => Underlying.Get<ushort>(BytePtr + 36); set => Underlying.Set(BytePtr + 36, value); }
    public ushort reentrant_check { get => Underlying.Get<ushort>(BytePtr + 38); set => Underlying.Set(BytePtr + 38, value); }
    /// <summary>
    /// Single-byte fields index the span directly instead of going through Get and Set.
    /// </summary>
    public byte isr_number { get => Underlying.Span[BytePtr + 40]; set => Underlying.Span[BytePtr + 40] = value; }
    public byte extdata_type { get => Underlying.Span[BytePtr + 41]; set => Underlying.Span[BytePtr + 41] = value; }
    public ushort extdata_len { get => Underlying.Get<ushort>(BytePtr + 42); set => Underlying.Set(BytePtr + 42, value); }
    public uint ptr_to_extdata { get => Underlying.Get<uint>(BytePtr + 44); set => Underlying.Set(BytePtr + 44, value); }
    /// <summary>
    /// This last field ends at byte 52, matching SizeBytes and SizeBits 416.
    /// </summary>
    public uint extdata_crc32 { get => Underlying.Get<uint>(BytePtr + 48); set => Underlying.Set(BytePtr + 48, value); }

    public CynotoAnswerSSP_GetFatalErrorInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header_ = new(underlying, bitIdx);
        // The array offset is in bits: 96 + bitIdx is 12 bytes past the record start, and 4
        // ushorts take 8 bytes, up to arg0 at byte 20.
        fatal_errors_prev_ = new ArrayWrapper<ushort>(96 + bitIdx, underlying, 4);
    }

    /// <summary>
    /// Allocates a zeroed SizeBytes buffer, so every field reads 0 until it is set.
    /// </summary>
    public CynotoAnswerSSP_GetFatalErrorInfo_Data() : this(new byte[SizeBytes], 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        var builder = new StringBuilder();

        builder.AppendLine($"{spaces}header: # CynotoHeader");
        builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"magic:", hex ? $"0x{magic:X8}" : magic);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"error_code:", hex ? $"0x{error_code:X4}" : error_code);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"same_counter:", hex ? $"0x{same_counter:X4}" : same_counter);
        builder.AppendLine($"{spaces}fatal_errors_prev: # ushort");
        // The array prints its own elements at indent+2, under a heading line that names its
        // element type.
        builder.AppendLine($"{fatal_errors_prev.PrettyPrint(indent+2, hex)}");
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"arg0:", hex ? $"0x{arg0:X8}" : arg0);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"arg1:", hex ? $"0x{arg1:X8}" : arg1);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"arg2:", hex ? $"0x{arg2:X8}" : arg2);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"arg3:", hex ? $"0x{arg3:X8}" : arg3);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"line:", hex ? $"0x{line:X4}" : line);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"reentrant_check:", hex ? $"0x{reentrant_check:X4}" : reentrant_check);
        // Hex width follows the field size: X2 for a u8, so a value of 10 prints as 0x0A.
        builder.AppendFormat("{0,-40}{1,-30} # u8\n", spaces+"isr_number:", hex ? $"0x{isr_number:X2}" : isr_number);
        builder.AppendFormat("{0,-40}{1,-30} # u8\n", spaces+"extdata_type:", hex ? $"0x{extdata_type:X2}" : extdata_type);
        builder.AppendFormat("{0,-40}{1,-30} # u16\n", spaces+"extdata_len:", hex ? $"0x{extdata_len:X4}" : extdata_len);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"ptr_to_extdata:", hex ? $"0x{ptr_to_extdata:X8}" : ptr_to_extdata);
        builder.AppendFormat("{0,-40}{1,-30} # u32\n", spaces+"extdata_crc32:", hex ? $"0x{extdata_crc32:X8}" : extdata_crc32);

        // Leading and trailing newlines are trimmed so the text nests cleanly in a parent's
        // output.
        return builder.ToString().Trim('\n')!;
    }
}
