/*
 * Lays out an 8-byte record over a shared buffer: an unsigned byte at offset 0, unsigned 16-bit
 * values at 2 and 6, and a signed 16-bit value at 4. Each value is accessed in place at BytePtr
 * plus its offset, and PrettyPrint lists the values with their type tags.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class BCastVars_CPU2 : StructWrapper
{
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;

    public byte num_rx_sync_pkts
    {
        get { return Underlying.Span[BytePtr]; }
        set { Underlying.Span[BytePtr] = value; }
    }
    /// <summary>
    /// Offset 2 leaves byte 1 with no accessor. That byte still counts toward the 8-byte size, and
    /// PrettyPrint never shows it.
    /// </summary>
    public ushort min_clk_offset_raw
    {
        get { return Underlying.Get<ushort>(BytePtr + 2); }
        set { Underlying.Set<ushort>(BytePtr + 2, value); }
    }
    /// <summary>
    /// Read as signed, so a stored 0xFFFE yields -2. In hex mode PrettyPrint shows it as 0xFFFE
    /// again, because X4 formats a short as its two's-complement bits.
    /// </summary>
    public short max_clk_offset
    {
        get { return Underlying.Get<short>(BytePtr + 4); }
        set { Underlying.Set<short>(BytePtr + 4, value); }
    }
    public ushort last_my_clk
    {
        get { return Underlying.Get<ushort>(BytePtr + 6); }
        set { Underlying.Set<ushort>(BytePtr + 6, value); }
    }

    public BCastVars_CPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public BCastVars_CPU2(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public BCastVars_CPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "num_rx_sync_pkts:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.num_rx_sync_pkts:X2}" : this.num_rx_sync_pkts);
        sb.AppendFormat((pad + "min_clk_offset_raw:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.min_clk_offset_raw:X4}" : this.min_clk_offset_raw);
        sb.AppendFormat((pad + "max_clk_offset:").PadRight(40) + "{0,-30} # i16\n", hex ? $"0x{this.max_clk_offset:X4}" : this.max_clk_offset);
        sb.AppendFormat((pad + "last_my_clk:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.last_my_clk:X4}" : this.last_my_clk);
        return sb.ToString().Trim('\n');
    }
}
