/*
 * Wraps a single byte of a shared buffer as a one-field record, read and written directly through
 * the span at BytePtr, and prints it as text.
 */
using ELROLIA.Common.Util;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class BCastStatVars_CPU1 : StructWrapper
{
    public new const int SizeBits = 8;
    public new const int SizeBytes = 1;
    protected override int SizeBytesLocal => 1;

    public byte pad
    {
        // Reads one byte straight from the span indexer. A BytePtr outside the buffer makes the
        // indexer throw IndexOutOfRangeException.
        get { return Underlying.Span[BytePtr]; }
        set { Underlying.Span[BytePtr] = value; }
    }

    public BCastStatVars_CPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public BCastStatVars_CPU1(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public BCastStatVars_CPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.pad:X2}" : this.pad);
        return sb.ToString().Trim('\n');
    }
}
