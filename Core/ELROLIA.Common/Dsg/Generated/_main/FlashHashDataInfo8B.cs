// AUTO-GENERATED. Run generate script to update.

using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Reads a 10-byte record as a FlashHashDataInfo0B header at its start followed by two u32 values.
/// Both are wrappers that the constructor builds over one shared buffer, and PrettyPrint prints
/// each of them two spaces deeper.
/// </summary>
public class FlashHashDataInfo8B : StructWrapper
{
    public const int SizeBits = 80;

    public const int SizeBytes = 10;

    protected override int SizeBytesLocal => SizeBytes;

    public FlashHashDataInfo0B header { get; }

    public ArrayWrapper<uint> data { get; }

    public FlashHashDataInfo8B(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new(underlying, bitIdx);
        // The array starts at bit 16 (byte 2), and its two u32 values add 64 bits, ending at bit
        // 80, which is SizeBits.
        this.data = new(16 + bitIdx, underlying, 2);
    }

    public FlashHashDataInfo8B(byte[] data) : this(data, 0)
    {
    }

    public FlashHashDataInfo8B() : this(new byte[SizeBytes])
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();

        sb.AppendLine($"{indentStr}header: # FlashHashDataInfo0B");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}data: # uint");
        sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
