/*
 * Maps the 13-byte StoreQlogEntries request: a CynotoHeaderReqExtended fills bytes 0–11 and a
 * signed 8-bit entry count sits at byte 12. The count is read and written in place through the
 * shared buffer. PrettyPrint prints the extended header block followed by the count.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashStoreQlogEntries_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 104;

    public const int SizeBytes = 13;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderReqExtended header { get; } = new CynotoHeaderReqExtended(underlying, bitIdx);
    public SByte  nr_of_qlog_entries
    {
        // Offset 12 skips the extended request header, which is eight bytes longer than the plain
        // header that makes up the 4-byte requests.
        get => Underlying.Get<SByte>(BytePtr + 12);
        set => Underlying.Set(BytePtr + 12, value);
    }

    public CynotoRequestSSP_XFlashStoreQlogEntries_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoRequestSSP_XFlashStoreQlogEntries_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "nr_of_qlog_entries:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{nr_of_qlog_entries:X2}" : nr_of_qlog_entries);

        return sb.ToString().Trim('\n');
    }

}
