/*
 * Maps the 13-byte SetMem request: a CynotoHeader in bytes 0–3, a 32-bit addr at byte 4, a 32-bit
 * length at byte 8 and a one-byte value at byte 12. Every access goes through the shared buffer,
 * so nothing is cached. PrettyPrint prints the header, then each field with its width tag.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSetMem_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 104;

    public const int SizeBytes = 13;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public UInt32  addr
    {
        get => Underlying.Get<UInt32>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }
    public UInt32  length
    {
        get => Underlying.Get<UInt32>(BytePtr + 8);
        set => Underlying.Set(BytePtr + 8, value);
    }
    public byte  value
    {
        get => Underlying.Span[BytePtr + 12];
        // Inside this setter 'value' is the C# implicit setter parameter, not the property, so the
        // incoming byte is what gets stored.
        set => Underlying.Span[BytePtr + 12] = value;
    }

    public CynotoRequestSetMem_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoRequestSetMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // X8 pads the 32-bit fields to eight digits, e.g. 4096 prints as 0x00001000.
        sb.AppendFormat((indentStr + "addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{addr:X8}" : addr);
        sb.AppendFormat((indentStr + "length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{length:X8}" : length);
        sb.AppendFormat((indentStr + "value:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{value:X2}" : value);

        return sb.ToString().Trim('\n');
    }

}
