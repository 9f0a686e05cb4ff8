/*
 * Gives a view over a 4-byte answer buffer whose only content is a CynotoHeader over the same
 * memory. An instance either wraps caller memory at a bit offset or allocates its own zeroed
 * buffer. PrettyPrint renders the header nested two spaces deeper.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_SetRuntimeParameters_Data : StructWrapper
{
    public const int SizeBits  = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    /// <summary>
    /// header is built over the same memory and bitIdx as this wrapper, so header writes change the
    /// bytes this object covers.
    /// </summary>
    public CynotoAnswerSSP_SetRuntimeParameters_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoAnswerSSP_SetRuntimeParameters_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly SizeBytes (4) zeroed bytes at offset 0, so every header field reads zero
    /// until the packet constructor sets length and cmd.
    /// </summary>
    public CynotoAnswerSSP_SetRuntimeParameters_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        // Removes the line feed that the last AppendLine leaves at the end.
        var text = sb.ToString().Trim('\n');
        return text;
    }
}
