/*
 * Views the 8-byte GetSector answer, which holds only a CynotoHeaderAnsExtended over the caller's
 * buffer at bitIdx. PrettyPrint labels it with that header type and indents the header's own
 * printout by two spaces.
 */
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetSector_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 64;

    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Built from the primary-constructor arguments, so it reads the same memory and offset as this
    /// wrapper.
    /// </summary>
    public CynotoHeaderAnsExtended header { get; } = new CynotoHeaderAnsExtended(underlying, bitIdx);

    public CynotoAnswerSSP_XFlashGetSector_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoAnswerSSP_XFlashGetSector_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }

}
