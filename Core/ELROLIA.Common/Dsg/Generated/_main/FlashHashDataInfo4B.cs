// AUTO-GENERATED. Run generate script to update.

using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Reads a 6-byte record as a nested FlashHashDataInfo0B header at the record's start, followed by
/// a u32 data value at bytes 2..5, all over one shared buffer. PrettyPrint prints the header two
/// spaces deeper and then data.
/// </summary>
public class FlashHashDataInfo4B : StructWrapper
{
    public const int SizeBits = 48;

    public const int SizeBytes = 6;

    protected override int SizeBytesLocal => 6;

    public FlashHashDataInfo0B header { get; }

    public uint data
    {
        get => Underlying.Get<uint>(BytePtr + 2);
        set => Underlying.Set<uint>(BytePtr + 2, value);
    }

    public FlashHashDataInfo4B(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The header wrapper shares the record's own start position; data begins at byte 2, which
        // leaves bytes 0..1 for the header in the 6-byte size.
        this.header = new(underlying, bitIdx);
    }

    public FlashHashDataInfo4B(byte[] data) : this(data, 0)
    {
    }

    public FlashHashDataInfo4B() : this(new byte[SizeBytes])
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();

        sb.AppendLine($"{indentStr}header: # FlashHashDataInfo0B");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "data:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{data:X8}" : data);

        return sb.ToString().Trim('\n');
    }
}
