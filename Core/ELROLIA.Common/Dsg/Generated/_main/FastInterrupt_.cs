// AUTO-GENERATED. Run generate script to update.

using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Maps a 100-byte record of counters, timestamps and per-channel figures onto a shared byte buffer
/// at a bit position the caller supplies. Scalar fields are read and written in place at fixed byte
/// offsets from BytePtr. radio_state is stored as a raw u32 and cast to or from FTICK_RADIO_STATE
/// on every access. The nested RadioCynotoState and the three four-element arrays are wrappers that
/// the constructor creates once over the same buffer, so all the views share its bytes. PrettyPrint
/// emits the fields in layout order and prints nested parts two spaces deeper.
/// </summary>
public class FastInterrupt_ : StructWrapper
{
    /// <summary>
    /// SizeBits is SizeBytes × 8: 100 × 8 = 800.
    /// </summary>
    public const int SizeBits = 800;

    public const int SizeBytes = 100;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// count and radio_state fill bytes 0..7; the 32-bit fields after them follow in 4-byte steps
    /// up to byte 59.
    /// </summary>
    public uint count
    {
        get => Underlying.Get<uint>(BytePtr);
        set => Underlying.Set<uint>(BytePtr, value);
    }

    /// <summary>
    /// Any stored u32 is cast to the enum without a range check, so a value with no named member
    /// comes back as a bare number; the setter writes the enum's numeric value back as a u32.
    /// </summary>
    public FTICK_RADIO_STATE radio_state
    {
        get => (FTICK_RADIO_STATE)Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, (uint)value);
    }

    public int interrupt_timing_total_adjusted
    {
        get => Underlying.Get<int>(BytePtr + 8);
        set => Underlying.Set<int>(BytePtr + 8, value);
    }

    public uint radio_timestamp_rise
    {
        get => Underlying.Get<uint>(BytePtr + 12);
        set => Underlying.Set<uint>(BytePtr + 12, value);
    }

    public uint radio_timestamp_fall
    {
        get => Underlying.Get<uint>(BytePtr + 16);
        set => Underlying.Set<uint>(BytePtr + 16, value);
    }

    public int radio_trig_time
    {
        get => Underlying.Get<int>(BytePtr + 20);
        set => Underlying.Set<int>(BytePtr + 20, value);
    }

    public int radio_trig_time_raw
    {
        get => Underlying.Get<int>(BytePtr + 24);
        set => Underlying.Set<int>(BytePtr + 24, value);
    }

    public int radio_trig_rx_idx_inrf
    {
        get => Underlying.Get<int>(BytePtr + 28);
        set => Underlying.Set<int>(BytePtr + 28, value);
    }

    public int radio_trig_time_raw_if_ok_packet
    {
        get => Underlying.Get<int>(BytePtr + 32);
        set => Underlying.Set<int>(BytePtr + 32, value);
    }

    public int radio_trig_time_raw_previous
    {
        get => Underlying.Get<int>(BytePtr + 36);
        set => Underlying.Set<int>(BytePtr + 36, value);
    }

    public int ms_time_since_prev_trig
    {
        get => Underlying.Get<int>(BytePtr + 40);
        set => Underlying.Set<int>(BytePtr + 40, value);
    }

    public uint received_packet_ok_to_calc_time_from
    {
        get => Underlying.Get<uint>(BytePtr + 44);
        set => Underlying.Set<uint>(BytePtr + 44, value);
    }

    public int interrupt_timing_total_adjusted_since_last
    {
        get => Underlying.Get<int>(BytePtr + 48);
        set => Underlying.Set<int>(BytePtr + 48, value);
    }

    public int filtered_diff_per_ms
    {
        get => Underlying.Get<int>(BytePtr + 52);
        set => Underlying.Set<int>(BytePtr + 52, value);
    }

    public int filtered_diff_per_ms_adj_accum
    {
        get => Underlying.Get<int>(BytePtr + 56);
        set => Underlying.Set<int>(BytePtr + 56, value);
    }

    public RadioCynotoState cynoto_state { get; }

    public ArrayWrapper<byte> channels { get; }

    public ArrayWrapper<ushort> tx_success_per_channel { get; }

    public ArrayWrapper<ushort> rx_success_per_channel { get; }

    /// <summary>
    /// The two u16 counters sit at bytes 88..91, after rx_success_per_channel, and the two i32
    /// averages fill bytes 92..99, which ends exactly at SizeBytes.
    /// </summary>
    public ushort cnt12mhz_when_tx_sfd
    {
        get => Underlying.Get<ushort>(BytePtr + 88);
        set => Underlying.Set<ushort>(BytePtr + 88, value);
    }

    public ushort cnt12mhz_when_stxon
    {
        get => Underlying.Get<ushort>(BytePtr + 90);
        set => Underlying.Set<ushort>(BytePtr + 90, value);
    }

    public int avg_error_tx_sfd_98304mhz
    {
        get => Underlying.Get<int>(BytePtr + 92);
        set => Underlying.Set<int>(BytePtr + 92, value);
    }

    public int avg_error_stxon_98304mhz
    {
        get => Underlying.Get<int>(BytePtr + 96);
        set => Underlying.Set<int>(BytePtr + 96, value);
    }

    /// <summary>
    /// cynoto_state starts at bit 480, which is byte 60 and follows filtered_diff_per_ms_adj_accum
    /// at bytes 56..59. channels starts at bit 544, or byte 68, so cynoto_state spans 8 bytes.
    /// </summary>
    public FastInterrupt_(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.cynoto_state = new(underlying, 480 + bitIdx);
        // The array wrapper takes the bit position first; four bytes are 32 bits, so channels ends
        // at bit 576, where tx_success_per_channel begins.
        this.channels = new(544 + bitIdx, underlying, 4);
        // Four u16 counts are 64 bits, so the next array starts at 576 + 64 = 640;
        // rx_success_per_channel's 64 bits then end at bit 704, or byte 88.
        this.tx_success_per_channel = new(576 + bitIdx, underlying, 4);
        this.rx_success_per_channel = new(640 + bitIdx, underlying, 4);
    }

    /// <summary>
    /// Wraps the caller's own array from bit 0 through the implicit conversion to
    /// Memory&lt;byte&gt;, so the setters change that array.
    /// </summary>
    public FastInterrupt_(byte[] data) : this(data, 0)
    {
    }

    /// <summary>
    /// Starts from a zeroed 100-byte buffer.
    /// </summary>
    public FastInterrupt_() : this(new byte[SizeBytes])
    {
    }

    /// <summary>
    /// In hex mode a 32-bit field prints as eight hex digits, and signed values show their
    /// two's-complement bits: -1 prints as 0xFFFFFFFF, but as -1 otherwise.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();

        sb.AppendFormat((indentStr + "count:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{count:X8}" : count);
        // In hex mode the enum is cast back to uint so it can be formatted as digits; otherwise
        // enum formatting applies, which gives the member name when one matches.
        sb.AppendFormat((indentStr + "radio_state:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)radio_state:X8}" : radio_state);
        sb.AppendFormat((indentStr + "interrupt_timing_total_adjusted:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{interrupt_timing_total_adjusted:X8}" : interrupt_timing_total_adjusted);
        sb.AppendFormat((indentStr + "radio_timestamp_rise:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{radio_timestamp_rise:X8}" : radio_timestamp_rise);
        sb.AppendFormat((indentStr + "radio_timestamp_fall:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{radio_timestamp_fall:X8}" : radio_timestamp_fall);
        sb.AppendFormat((indentStr + "radio_trig_time:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{radio_trig_time:X8}" : radio_trig_time);
        sb.AppendFormat((indentStr + "radio_trig_time_raw:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{radio_trig_time_raw:X8}" : radio_trig_time_raw);
        sb.AppendFormat((indentStr + "radio_trig_rx_idx_inrf:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{radio_trig_rx_idx_inrf:X8}" : radio_trig_rx_idx_inrf);
        sb.AppendFormat((indentStr + "radio_trig_time_raw_if_ok_packet:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{radio_trig_time_raw_if_ok_packet:X8}" : radio_trig_time_raw_if_ok_packet);
        sb.AppendFormat((indentStr + "radio_trig_time_raw_previous:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{radio_trig_time_raw_previous:X8}" : radio_trig_time_raw_previous);
        sb.AppendFormat((indentStr + "ms_time_since_prev_trig:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{ms_time_since_prev_trig:X8}" : ms_time_since_prev_trig);
        sb.AppendFormat((indentStr + "received_packet_ok_to_calc_time_from:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{received_packet_ok_to_calc_time_from:X8}" : received_packet_ok_to_calc_time_from);
        sb.AppendFormat((indentStr + "interrupt_timing_total_adjusted_since_last:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{interrupt_timing_total_adjusted_since_last:X8}" : interrupt_timing_total_adjusted_since_last);
        sb.AppendFormat((indentStr + "filtered_diff_per_ms:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{filtered_diff_per_ms:X8}" : filtered_diff_per_ms);
        sb.AppendFormat((indentStr + "filtered_diff_per_ms_adj_accum:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{filtered_diff_per_ms_adj_accum:X8}" : filtered_diff_per_ms_adj_accum);
        sb.AppendLine($"{indentStr}cynoto_state: # RadioCynotoState");
        sb.AppendLine($"{cynoto_state.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}channels: # byte");
        sb.AppendLine($"{channels.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}tx_success_per_channel: # ushort");
        sb.AppendLine($"{tx_success_per_channel.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}rx_success_per_channel: # ushort");
        sb.AppendLine($"{rx_success_per_channel.PrettyPrint(indent + 2, hex)}");
        // A u16 prints as four hex digits, so 12000 becomes 0x2EE0.
        sb.AppendFormat((indentStr + "cnt12mhz_when_tx_sfd:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cnt12mhz_when_tx_sfd:X4}" : cnt12mhz_when_tx_sfd);
        sb.AppendFormat((indentStr + "cnt12mhz_when_stxon:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cnt12mhz_when_stxon:X4}" : cnt12mhz_when_stxon);
        sb.AppendFormat((indentStr + "avg_error_tx_sfd_98304mhz:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{avg_error_tx_sfd_98304mhz:X8}" : avg_error_tx_sfd_98304mhz);
        sb.AppendFormat((indentStr + "avg_error_stxon_98304mhz:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{avg_error_stxon_98304mhz:X8}" : avg_error_stxon_98304mhz);

        // Trim('\n') drops the newline that ends the last AppendFormat.
        return sb.ToString().Trim('\n');
    }
}
