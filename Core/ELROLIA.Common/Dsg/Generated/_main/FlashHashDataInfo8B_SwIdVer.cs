// AUTO-GENERATED. Run generate script to update.

using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Reads a 10-byte record as a FlashHashDataInfo0B header at its start, followed by three u16
/// fields and two single bytes. The scalar fields are read and written in place at byte offsets
/// from BytePtr. Its size and header position match FlashHashDataInfo8B, and bytes 2..9, which that
/// type reads as two u32 values, are split here into smaller fields. PrettyPrint prints the header
/// two spaces deeper and then each field.
/// </summary>
public class FlashHashDataInfo8B_SwIdVer : StructWrapper
{
    public const int SizeBits = 80;

    public const int SizeBytes = 10;

    protected override int SizeBytesLocal => SizeBytes;

    public FlashHashDataInfo0B header { get; }

    /// <summary>
    /// The u16 fields take bytes 2..3, 4..5 and 6..7, directly after the header's bytes 0..1.
    /// </summary>
    public ushort major_id
    {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }

    public ushort minor_id
    {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set<ushort>(BytePtr + 4, value);
    }

    public ushort major_ver
    {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set => Underlying.Set<ushort>(BytePtr + 6, value);
    }

    /// <summary>
    /// The single bytes at 8 and 9 complete the 10-byte size.
    /// </summary>
    public byte pre_ver
    {
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }

    public byte pad
    {
        get => Underlying.Span[BytePtr + 9];
        set => Underlying.Span[BytePtr + 9] = value;
    }

    public FlashHashDataInfo8B_SwIdVer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new(underlying, bitIdx);
    }

    public FlashHashDataInfo8B_SwIdVer(byte[] data) : this(data, 0)
    {
    }

    public FlashHashDataInfo8B_SwIdVer() : this(new byte[SizeBytes])
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();

        sb.AppendLine($"{indentStr}header: # FlashHashDataInfo0B");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // In hex mode a u16 prints as four hex digits and a u8 as two, so 258 becomes 0x0102 and 5
        // becomes 0x05.
        sb.AppendFormat((indentStr + "major_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{major_id:X4}" : major_id);
        sb.AppendFormat((indentStr + "minor_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{minor_id:X4}" : minor_id);
        sb.AppendFormat((indentStr + "major_ver:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{major_ver:X4}" : major_ver);
        sb.AppendFormat((indentStr + "pre_ver:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pre_ver:X2}" : pre_ver);
        sb.AppendFormat((indentStr + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad:X2}" : pad);

        return sb.ToString().Trim('\n');
    }
}
