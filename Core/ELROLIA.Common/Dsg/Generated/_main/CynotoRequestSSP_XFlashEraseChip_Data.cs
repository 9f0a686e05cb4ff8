/*
 * Gives a view of the 4-byte request for command 8218, which is only a CynotoHeader overlaid on
 * the same memory. Callers wrap memory at a bit offset, wrap an array, or use a fresh zeroed
 * buffer. PrettyPrint prints the header two spaces deeper.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_XFlashEraseChip_Data : StructWrapper
{
    public const int SizeBits  = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoRequestSSP_XFlashEraseChip_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // header is built over the same memory and bitIdx rather than a copy.
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoRequestSSP_XFlashEraseChip_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly 4 bytes, so every header field starts at zero.
    /// </summary>
    public CynotoRequestSSP_XFlashEraseChip_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        // Strips the trailing line feed.
        var text = sb.ToString().Trim('\n');
        return text;
    }
}
