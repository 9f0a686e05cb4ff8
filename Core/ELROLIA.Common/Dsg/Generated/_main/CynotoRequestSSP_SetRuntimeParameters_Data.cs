/*
 * Gives a view of the 12-byte request for command 8706, which holds only a CynotoHeaderReqExtended
 * over the same memory. The extended request header therefore spans all 12 bytes, while the
 * matching answer is 4 bytes. PrettyPrint prints that header nested two spaces.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_SetRuntimeParameters_Data : StructWrapper
{
    public const int SizeBits  = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderReqExtended header { get; }

    public CynotoRequestSSP_SetRuntimeParameters_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The extended header overlays the same memory at bitIdx, so its writes land directly in
        // this buffer.
        header = new CynotoHeaderReqExtended(underlying, bitIdx);
    }

    public CynotoRequestSSP_SetRuntimeParameters_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly SizeBytes (12) zeroed bytes, which is enough for the whole extended
    /// header.
    /// </summary>
    public CynotoRequestSSP_SetRuntimeParameters_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        // Removes the line feed after the final header line.
        var text = sb.ToString().Trim('\n');
        return text;
    }
}
