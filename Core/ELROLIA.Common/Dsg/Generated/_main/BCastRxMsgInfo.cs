/*
 * Exposes a 6-byte record of three consecutive 16-bit unsigned values, at offsets 0, 2 and 4, over
 * a shared buffer. Each property accesses the memory directly, and PrettyPrint lists the values in
 * layout order.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class BCastRxMsgInfo : StructWrapper
{
    public new const int SizeBits = 48;
    public new const int SizeBytes = 6;
    protected override int SizeBytesLocal => 6;

    public ushort tx_timestamp
    {
        get { return Underlying.Get<ushort>(BytePtr); }
        set { Underlying.Set<ushort>(BytePtr, value); }
    }
    public ushort rx_timestamp
    {
        get { return Underlying.Get<ushort>(BytePtr + 2); }
        set { Underlying.Set<ushort>(BytePtr + 2, value); }
    }
    public ushort est_delay
    {
        get { return Underlying.Get<ushort>(BytePtr + 4); }
        set { Underlying.Set<ushort>(BytePtr + 4, value); }
    }

    public BCastRxMsgInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    /// <summary>
    /// Wraps the caller's array without copying and reads the record from its first six bytes, so
    /// setters write straight into data.
    /// </summary>
    public BCastRxMsgInfo(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public BCastRxMsgInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    /// <summary>
    /// In hex mode each value is shown as four hex digits; for example, an est_delay of 500 prints
    /// as 0x01F4.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "tx_timestamp:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.tx_timestamp:X4}" : this.tx_timestamp);
        sb.AppendFormat((pad + "rx_timestamp:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rx_timestamp:X4}" : this.rx_timestamp);
        sb.AppendFormat((pad + "est_delay:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.est_delay:X4}" : this.est_delay);
        return sb.ToString().Trim('\n');
    }
}
