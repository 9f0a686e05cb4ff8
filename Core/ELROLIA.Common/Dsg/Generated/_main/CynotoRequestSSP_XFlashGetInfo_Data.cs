/*
 * Views the 4-byte GetInfo request, a bare CynotoHeader sharing the caller's memory from bitIdx.
 * There is no payload, so PrettyPrint emits only the header label and the header's own printout,
 * indented two spaces, with '\n' trimmed from both ends.
 */
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetInfo_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 32;

    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);

    public CynotoRequestSSP_XFlashGetInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoRequestSSP_XFlashGetInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }

}
