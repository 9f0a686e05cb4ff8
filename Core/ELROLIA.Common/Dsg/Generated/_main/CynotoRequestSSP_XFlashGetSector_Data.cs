/*
 * Maps the 7-byte GetSector request: a CynotoHeader in bytes 0–3, a one-byte partition_nr at byte
 * 4 and a 16-bit sector_nr in bytes 5–6. All fields live in the shared buffer, so setting them
 * edits the packet in place. PrettyPrint emits the header block and one aligned line per field.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetSector_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 56;

    public const int SizeBytes = 7;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public byte  partition_nr
    {
        // A single byte needs no conversion, so it is read and written directly through Span
        // instead of Get/Set.
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    public UInt16  sector_nr
    {
        // Offset 5 follows the one-byte partition field, so this word starts at an odd offset.
        get => Underlying.Get<UInt16>(BytePtr + 5);
        set => Underlying.Set(BytePtr + 5, value);
    }

    public CynotoRequestSSP_XFlashGetSector_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoRequestSSP_XFlashGetSector_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "partition_nr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{partition_nr:X2}" : partition_nr);
        sb.AppendFormat((indentStr + "sector_nr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sector_nr:X4}" : sector_nr);

        return sb.ToString().Trim('\n');
    }

}
