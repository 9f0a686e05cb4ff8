/*
 * Presents an 8-byte settings record in a shared buffer as a 32-bit unsigned field, two single
 * bytes and a 16-bit unsigned field. Each field is read and written in place, and PrettyPrint
 * renders the values as aligned text.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class BlackChannelSettings : StructWrapper
{
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;

    public uint peer_id_code
    {
        get { return Underlying.Get<uint>(BytePtr); }
        set { Underlying.Set<uint>(BytePtr, value); }
    }
    public byte tx_min_between_ms
    {
        // This field at offset 4 and tx_num_prio_pkt at 5 are single bytes read through the span
        // indexer. They sit between the 32-bit field and the 16-bit field at offset 6, so they
        // hold values from 0 to 255 only.
        get { return Underlying.Span[BytePtr + 4]; }
        set { Underlying.Span[BytePtr + 4] = value; }
    }
    public byte tx_num_prio_pkt
    {
        get { return Underlying.Span[BytePtr + 5]; }
        set { Underlying.Span[BytePtr + 5] = value; }
    }
    public ushort tx_refresh_ms
    {
        get { return Underlying.Get<ushort>(BytePtr + 6); }
        set { Underlying.Set<ushort>(BytePtr + 6, value); }
    }

    public BlackChannelSettings(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public BlackChannelSettings(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public BlackChannelSettings() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    /// <summary>
    /// The hex width follows the field size: X8 for the u32, X2 for the bytes and X4 for the u16.
    /// So a value of 10 prints as 0x0A in a byte field but as 0x000A in the u16.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "peer_id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.peer_id_code:X8}" : this.peer_id_code);
        sb.AppendFormat((pad + "tx_min_between_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_min_between_ms:X2}" : this.tx_min_between_ms);
        sb.AppendFormat((pad + "tx_num_prio_pkt:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_num_prio_pkt:X2}" : this.tx_num_prio_pkt);
        sb.AppendFormat((pad + "tx_refresh_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.tx_refresh_ms:X4}" : this.tx_refresh_ms);
        return sb.ToString().Trim('\n');
    }
}
