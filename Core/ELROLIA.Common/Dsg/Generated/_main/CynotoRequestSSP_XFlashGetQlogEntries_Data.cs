/*
 * Maps the 6-byte GetQlogEntries request: a CynotoHeader in bytes 0–3 and a 16-bit sector_nr in
 * bytes 4–5. Properties read and write the shared buffer directly, so the header view and this
 * wrapper see the same bytes.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetQlogEntries_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 48;

    public const int SizeBytes = 6;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public UInt16  sector_nr
    {
        get => Underlying.Get<UInt16>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }

    public CynotoRequestSSP_XFlashGetQlogEntries_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoRequestSSP_XFlashGetQlogEntries_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // Hex mode pads to four digits to match the u16 tag, e.g. 10 prints as 0x000A. Otherwise
        // the decimal value fills the 30-wide column.
        sb.AppendFormat((indentStr + "sector_nr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sector_nr:X4}" : sector_nr);

        return sb.ToString().Trim('\n');
    }

}
