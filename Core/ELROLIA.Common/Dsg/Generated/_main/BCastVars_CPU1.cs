/*
 * Gives typed read and write access to a 56-byte block of raw memory, one property per field,
 * without copying anything out. Scalar properties read and write at a fixed byte offset from
 * BytePtr on every access, so each call sees the current contents of the shared buffer. The two
 * array members are views built once in the constructor from bit offsets relative to bitIdx.
 * PrettyPrint walks the fields in layout order and renders them as an indented text listing,
 * passing its indent and hex choice down to the nested arrays.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

public class BCastVars_CPU1 : StructWrapper
{
    /// <summary>
    /// SizeBits is SizeBytes times eight (56 × 8 = 448), so both have to change together if the
    /// layout grows.
    /// </summary>
    public const int SizeBits = 448;
    public const int SizeBytes = 56;
    protected override int SizeBytesLocal => SizeBytes;
    public STATE_GBC_BCAST main_state
    {
        // Reads one byte and casts it to the enum; C# does not check such casts, so a byte with no
        // named member still comes back as that number.
        get { return (STATE_GBC_BCAST) ByteArrayExtensions.Get<byte>(Underlying, BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, BytePtr, (byte) value); }
    }
    public byte num_rx_sync_pkts
    {
        get { return Underlying.Span[BytePtr + 1]; }
        set { Underlying.Span[BytePtr + 1] = value; }
    }
    public ushort tx_timestamp_upper_16_bit
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 2 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 2 + BytePtr, value); }
    }
    public ushort last_tx_timestamp
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 4 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 4 + BytePtr, value); }
    }
    public ushort min_clk_offset_raw
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 6 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 6 + BytePtr, value); }
    }
    /// <summary>
    /// Signed, unlike its neighbours: a stored 0xFFFF reads here as -1, and PrettyPrint in hex mode
    /// shows that -1 as 0xFFFF.
    /// </summary>
    public short max_clk_offset
    {
        get { return ByteArrayExtensions.Get<short>(Underlying, 8 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 8 + BytePtr, value); }
    }
    public ushort last_my_clk
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 10 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 10 + BytePtr, value); }
    }
    /// <summary>
    /// Four records of 48 bits (6 bytes) each, starting at bit 96, which is byte 12, just after
    /// last_my_clk; 12 + 24 puts the end at byte 36, where rx_fifo_idx sits.
    /// </summary>
    public CompoundArrayWrapper<BCastRxMsgInfo> rx_fifo { get; }
    public byte rx_fifo_idx
    {
        get { return Underlying.Span[BytePtr + 36]; }
        set { Underlying.Span[BytePtr + 36] = value; }
    }
    /// <summary>
    /// Three filler bytes at bytes 37 to 39, which puts crc24seed_tx on byte 40.
    /// </summary>
    public ArrayWrapper<byte> pad { get; }
    public uint crc24seed_tx
    {
        get { return ByteArrayExtensions.Get<uint>(Underlying, 40 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 40 + BytePtr, value); }
    }
    public uint session_counter
    {
        get { return ByteArrayExtensions.Get<uint>(Underlying, 44 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 44 + BytePtr, value); }
    }
    public ushort dtz_send_state
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 48 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 48 + BytePtr, value); }
    }
    public ushort dbg_max_age_received
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 50 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 50 + BytePtr, value); }
    }
    public ushort dbg_max_age
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 52 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 52 + BytePtr, value); }
    }
    public ushort dbg_max2_offset_diff
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 54 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 54 + BytePtr, value); }
    }
    /// <summary>
    /// Lays a view over an existing buffer starting at bitIdx; the scalar properties use byte
    /// offsets while the array wrappers below take bit offsets, so both kinds must be moved
    /// together if a field shifts.
    /// </summary>
    public BCastVars_CPU1(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        rx_fifo = new CompoundArrayWrapper<BCastRxMsgInfo>(96 + bitIdx, 48, underlying, 4);
        pad = new ArrayWrapper<byte>(296 + bitIdx, underlying, 3);
    }
    /// <summary>
    /// Wraps the caller's array directly, so setter writes show up in that array and outside
    /// changes show up in the getters.
    /// </summary>
    public BCastVars_CPU1(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    /// <summary>
    /// Allocates its own zeroed 56-byte buffer, so every field starts at 0.
    /// </summary>
    public BCastVars_CPU1()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        // Each scalar line pads the label to 40 columns, left-aligns the value in 30, then adds
        // the type tag; for hex the enum is cast to byte so it prints as two digits, otherwise its
        // name is printed.
        sb.AppendFormat((indentStr + "main_state:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{(byte)main_state:X2}" : main_state);
        sb.AppendFormat((indentStr + "num_rx_sync_pkts:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{num_rx_sync_pkts:X2}" : num_rx_sync_pkts);
        sb.AppendFormat((indentStr + "tx_timestamp_upper_16_bit:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{tx_timestamp_upper_16_bit:X4}" : tx_timestamp_upper_16_bit);
        sb.AppendFormat((indentStr + "last_tx_timestamp:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{last_tx_timestamp:X4}" : last_tx_timestamp);
        sb.AppendFormat((indentStr + "min_clk_offset_raw:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{min_clk_offset_raw:X4}" : min_clk_offset_raw);
        sb.AppendFormat((indentStr + "max_clk_offset:").PadRight(40) + "{0,-30} # i16\n",
            hex ? $"0x{max_clk_offset:X4}" : max_clk_offset);
        sb.AppendFormat((indentStr + "last_my_clk:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{last_my_clk:X4}" : last_my_clk);
        // Nested arrays get a header line and then their own listing, indented two more spaces.
        sb.AppendLine($"{indentStr}rx_fifo: # BCastRxMsgInfo");
        sb.AppendLine($"{rx_fifo.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "rx_fifo_idx:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{rx_fifo_idx:X2}" : rx_fifo_idx);
        sb.AppendLine($"{indentStr}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "crc24seed_tx:").PadRight(40) + "{0,-30} # u32\n",
            hex ? $"0x{crc24seed_tx:X8}" : crc24seed_tx);
        sb.AppendFormat((indentStr + "session_counter:").PadRight(40) + "{0,-30} # u32\n",
            hex ? $"0x{session_counter:X8}" : session_counter);
        sb.AppendFormat((indentStr + "dtz_send_state:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{dtz_send_state:X4}" : dtz_send_state);
        sb.AppendFormat((indentStr + "dbg_max_age_received:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{dbg_max_age_received:X4}" : dbg_max_age_received);
        sb.AppendFormat((indentStr + "dbg_max_age:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{dbg_max_age:X4}" : dbg_max_age);
        sb.AppendFormat((indentStr + "dbg_max2_offset_diff:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{dbg_max2_offset_diff:X4}" : dbg_max2_offset_diff);
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
