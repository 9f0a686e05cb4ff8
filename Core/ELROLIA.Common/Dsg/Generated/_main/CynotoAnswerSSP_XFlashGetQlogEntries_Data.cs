/*
 * Wraps the 8-byte GetQlogEntries answer, which is only a CynotoHeaderAnsExtended starting at
 * bitIdx. The header view shares the buffer, so setting its fields writes straight into the packet
 * bytes. The byte[] constructor wraps the array without copying, and the parameterless one
 * allocates 8 zeroed bytes.
 */
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetQlogEntries_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 64;

    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderAnsExtended header { get; } = new CynotoHeaderAnsExtended(underlying, bitIdx);

    public CynotoAnswerSSP_XFlashGetQlogEntries_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoAnswerSSP_XFlashGetQlogEntries_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    /// <summary>
    /// The label names CynotoHeaderAnsExtended so the printout shows which header form was decoded.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        // Trim strips '\n' from both ends, so a caller that nests this printout controls the
        // surrounding line breaks.
        return sb.ToString().Trim('\n');
    }

}
