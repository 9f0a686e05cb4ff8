/*
 * Maps the 5-byte StoreQlogEntries answer: a CynotoHeader in bytes 0–3 and a signed 8-bit count of
 * stored entries at byte 4. The count is read and written in place through the shared buffer.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashStoreQlogEntries_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 40;

    public const int SizeBytes = 5;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public SByte  nr_of_stored_qlog_entries
    {
        // The count is an SByte, so it spans −128 to 127.
        get => Underlying.Get<SByte>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }

    public CynotoAnswerSSP_XFlashStoreQlogEntries_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoAnswerSSP_XFlashStoreQlogEntries_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // Label padding uses SizeBits, which is 40 here, the same width the other files use. Hex
        // mode prints the two's-complement byte, so −1 shows as 0xFF.
        sb.AppendFormat((indentStr + "nr_of_stored_qlog_entries:").PadRight(SizeBits) + "{0,-30} # i8\n", hex ? $"0x{nr_of_stored_qlog_entries:X2}" : nr_of_stored_qlog_entries);

        return sb.ToString().Trim('\n');
    }

}
