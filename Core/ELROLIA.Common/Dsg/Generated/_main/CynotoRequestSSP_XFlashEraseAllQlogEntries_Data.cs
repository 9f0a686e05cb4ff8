/*
 * Gives a view of the 4-byte request for command 8198, which holds only a CynotoHeader over the
 * same memory. Instances wrap memory at a bit offset, wrap an array, or allocate their own zeroed
 * buffer. PrettyPrint nests the header text two spaces deeper.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_XFlashEraseAllQlogEntries_Data : StructWrapper
{
    public const int SizeBits  = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoRequestSSP_XFlashEraseAllQlogEntries_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // header uses the same memory and bitIdx, so its fields are these bytes.
        header = new CynotoHeader(underlying, bitIdx);
    }

    /// <summary>
    /// The array is wrapped without copying, so the caller's array and header stay in step.
    /// </summary>
    public CynotoRequestSSP_XFlashEraseAllQlogEntries_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    public CynotoRequestSSP_XFlashEraseAllQlogEntries_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        // Removes the final line feed.
        var text = sb.ToString().Trim('\n');
        return text;
    }
}
