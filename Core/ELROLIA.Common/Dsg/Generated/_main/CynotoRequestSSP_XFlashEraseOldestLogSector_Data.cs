/*
 * Views the 4-byte erase-oldest-log-sector request, which is just a CynotoHeader over the caller's
 * buffer at bitIdx. The byte[] constructor wraps the array in place, and the parameterless one
 * allocates four zeroed bytes. PrettyPrint shows only the header block.
 */
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashEraseOldestLogSector_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 32;

    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);

    public CynotoRequestSSP_XFlashEraseOldestLogSector_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoRequestSSP_XFlashEraseOldestLogSector_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }

}
