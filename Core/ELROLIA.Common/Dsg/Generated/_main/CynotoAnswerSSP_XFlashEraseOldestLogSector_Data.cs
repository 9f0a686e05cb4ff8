/*
 * Views a 6-byte erase-oldest-log-sector answer over a shared byte buffer: a CynotoHeader in bytes
 * 0–3 and a 16-bit sector_nr in bytes 4–5, both addressed from BytePtr. The constructors wrap a
 * caller's array or allocate a zeroed one. PrettyPrint renders the header, then the field, as
 * indented text.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashEraseOldestLogSector_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 48;

    public const int SizeBytes = 6;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public ushort  sector_nr
    {
        // Offset 4 skips the four header bytes. Reads and writes go straight to the buffer, so a
        // change shows in every view over that memory.
        get => Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }

    public CynotoAnswerSSP_XFlashEraseOldestLogSector_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoAnswerSSP_XFlashEraseOldestLogSector_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "sector_nr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sector_nr:X4}" : sector_nr);

        return sb.ToString().Trim('\n');
    }

}
