/*
 * Gives typed read and write access to a 16-byte record inside a shared byte buffer and renders it
 * as aligned text. The record holds one 32-bit unsigned value followed by six 16-bit unsigned
 * values. Every property reads or writes the buffer directly at BytePtr plus a fixed byte offset.
 * Nothing is cached, so a change made through any other view of the same memory shows up at once.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class AnlgVals : StructWrapper
{
    /// <summary>
    /// Equals SizeBytes times eight. The new modifier hides the base constants of the same name, so
    /// code using this type sees this record's size.
    /// </summary>
    public new const int SizeBits = 128;
    public new const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;

    public uint input_v_filtered_raw256
    {
        get { return Underlying.Get<uint>(BytePtr); }
        set { Underlying.Set<uint>(BytePtr, value); }
    }
    public ushort input_v_filtered_mv
    {
        // Offset 4 comes right after the four-byte input_v_filtered_raw256. The six 16-bit fields
        // then sit back to back at 4, 6, 8, 10, 12 and 14, ending exactly at SizeBytes.
        get { return Underlying.Get<ushort>(BytePtr + 4); }
        set { Underlying.Set<ushort>(BytePtr + 4, value); }
    }
    public ushort dummy
    {
        get { return Underlying.Get<ushort>(BytePtr + 6); }
        set { Underlying.Set<ushort>(BytePtr + 6, value); }
    }
    public ushort rly15a
    {
        get { return Underlying.Get<ushort>(BytePtr + 8); }
        set { Underlying.Set<ushort>(BytePtr + 8, value); }
    }
    public ushort rly15b
    {
        get { return Underlying.Get<ushort>(BytePtr + 10); }
        set { Underlying.Set<ushort>(BytePtr + 10, value); }
    }
    public ushort rly16a
    {
        get { return Underlying.Get<ushort>(BytePtr + 12); }
        set { Underlying.Set<ushort>(BytePtr + 12, value); }
    }
    public ushort rly16b
    {
        get { return Underlying.Get<ushort>(BytePtr + 14); }
        set { Underlying.Set<ushort>(BytePtr + 14, value); }
    }

    public AnlgVals(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public AnlgVals(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// Allocates a zeroed buffer of SizeBytes starting at bit 0, so every field reads 0 until it is
    /// set.
    /// </summary>
    public AnlgVals() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    /// <summary>
    /// Each line pads the indent plus the label to 40 columns, left-aligns the value in 30 columns
    /// and appends the field type. In hex mode a u16 of 300 prints as 0x012C. The final Trim
    /// removes the trailing newline, so the result ends on the last field.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "input_v_filtered_raw256:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.input_v_filtered_raw256:X8}" : this.input_v_filtered_raw256);
        sb.AppendFormat((pad + "input_v_filtered_mv:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.input_v_filtered_mv:X4}" : this.input_v_filtered_mv);
        sb.AppendFormat((pad + "dummy:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.dummy:X4}" : this.dummy);
        sb.AppendFormat((pad + "rly15a:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rly15a:X4}" : this.rly15a);
        sb.AppendFormat((pad + "rly15b:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rly15b:X4}" : this.rly15b);
        sb.AppendFormat((pad + "rly16a:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rly16a:X4}" : this.rly16a);
        sb.AppendFormat((pad + "rly16b:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rly16b:X4}" : this.rly16b);
        return sb.ToString().Trim('\n');
    }
}
