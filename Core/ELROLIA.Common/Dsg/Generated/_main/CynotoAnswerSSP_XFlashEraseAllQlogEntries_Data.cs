/*
 * Gives a view of the 4-byte answer for command 8198, which contains only a CynotoHeader over the
 * same memory. The wrapper can sit on caller memory at a bit offset, on an array, or on its own
 * zeroed buffer. PrettyPrint returns the header text indented two more spaces.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_XFlashEraseAllQlogEntries_Data : StructWrapper
{
    public const int SizeBits  = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoAnswerSSP_XFlashEraseAllQlogEntries_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // header shares the underlying memory and bitIdx, so both objects see the same bytes.
        header = new CynotoHeader(underlying, bitIdx);
    }

    /// <summary>
    /// The array is wrapped, not copied, so later changes through header show up in the caller's
    /// array.
    /// </summary>
    public CynotoAnswerSSP_XFlashEraseAllQlogEntries_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    public CynotoAnswerSSP_XFlashEraseAllQlogEntries_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        // Trims the final line feed from the built text.
        var text = sb.ToString().Trim('\n');
        return text;
    }
}
