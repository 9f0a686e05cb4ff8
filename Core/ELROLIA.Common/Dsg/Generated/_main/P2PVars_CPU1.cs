/*
 * Maps a 40-byte record made of an enum state byte, several 32- and 16-bit timing values, a
 * four-entry uint array, three byte counters and a second enum byte. Scalar fields go through Get
 * and Set at fixed byte offsets from BytePtr, while the array is placed by bit offset from bitIdx.
 * PrettyPrint shows the enums by name unless hex is requested.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
public class P2PVars_CPU1 : StructWrapper
{
    public const int SizeBits = 320;
    public const int SizeBytes = 40;

    protected override int SizeBytesLocal => SizeBytes;
    public STATE_GBC_P2P main_state
    {
        // The enum is stored as one byte and cast without a range check, so a byte with no
        // matching enum member still reads and writes back unchanged.
        get => (STATE_GBC_P2P)Underlying.Get<byte>(BytePtr);
        set => Underlying.Set<byte>(BytePtr, (byte)value);
    }
    public uint received_ts
    {
        // This field starts at byte 4, so bytes 1 to 3 are not exposed by any property.
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, value);
    }
    public uint when_received_ts
    {
        get => Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set<uint>(BytePtr + 8, value);
    }
    public ushort ms_turn_around_time
    {
        get => Underlying.Get<ushort>(BytePtr + 12);
        set => Underlying.Set<ushort>(BytePtr + 12, value);
    }
    public uint ms_offset
    {
        // Byte 16 follows ms_turn_around_time at bytes 12–13, which leaves bytes 14–15 unexposed.
        get => Underlying.Get<uint>(BytePtr + 16);
        set => Underlying.Set<uint>(BytePtr + 16, value);
    }
    public ArrayWrapper<uint> ms_sent_timestamps { get; }
    public byte sent_ts_idx
    {
        get => Underlying.Span[BytePtr + 36];
        set => Underlying.Span[BytePtr + 36] = value;
    }
    public byte num_rx_sync_pkts
    {
        get => Underlying.Span[BytePtr + 37];
        set => Underlying.Span[BytePtr + 37] = value;
    }
    public byte num_tx_pkts_since_rx
    {
        get => Underlying.Span[BytePtr + 38];
        set => Underlying.Span[BytePtr + 38] = value;
    }
    public P2P_MISC_STATE misc_state
    {
        get => (P2P_MISC_STATE)Underlying.Get<byte>(BytePtr + 39);
        set => Underlying.Set<byte>(BytePtr + 39, (byte)value);
    }

    public P2PVars_CPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 160 is byte 20, directly after ms_offset. The four uints take bytes 20–35, so
        // sent_ts_idx follows at byte 36 and misc_state ends the record at byte 39.
        ms_sent_timestamps = new ArrayWrapper<uint>(160 + bitIdx, underlying, new int[] { 4, });
    }

    public P2PVars_CPU1(byte[] data) : this(new Memory<byte>(data), 0) { }
    public P2PVars_CPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        // The label width -SizeBytes is 40 here, so it lines up with the other wrappers. Enums are
        // cast to byte for the hex form; the plain form prints the enum member's name, or its
        // number if no member matches.
        sb.AppendFormat($"{indch + nameof(main_state) + ':',-SizeBytes}{{0,-30}} # u8\n", hex ? $"0x{(byte)main_state:X2}" : main_state);
        sb.AppendFormat($"{indch + nameof(received_ts) + ':',-SizeBytes}{{0,-30}} # u32\n", hex ? $"0x{received_ts:X8}" : received_ts);
        sb.AppendFormat($"{indch + nameof(when_received_ts) + ':',-SizeBytes}{{0,-30}} # u32\n", hex ? $"0x{when_received_ts:X8}" : when_received_ts);
        sb.AppendFormat($"{indch + nameof(ms_turn_around_time) + ':',-SizeBytes}{{0,-30}} # u16\n", hex ? $"0x{ms_turn_around_time:X4}" : ms_turn_around_time);
        sb.AppendFormat($"{indch + nameof(ms_offset) + ':',-SizeBytes}{{0,-30}} # u32\n", hex ? $"0x{ms_offset:X8}" : ms_offset);
        sb.AppendLine($"{indch}ms_sent_timestamps: # uint");
        sb.AppendLine($"{ms_sent_timestamps.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{indch + nameof(sent_ts_idx) + ':',-SizeBytes}{{0,-30}} # u8\n", hex ? $"0x{sent_ts_idx:X2}" : sent_ts_idx);
        sb.AppendFormat($"{indch + nameof(num_rx_sync_pkts) + ':',-SizeBytes}{{0,-30}} # u8\n", hex ? $"0x{num_rx_sync_pkts:X2}" : num_rx_sync_pkts);
        sb.AppendFormat($"{indch + nameof(num_tx_pkts_since_rx) + ':',-SizeBytes}{{0,-30}} # u8\n", hex ? $"0x{num_tx_pkts_since_rx:X2}" : num_tx_pkts_since_rx);
        sb.AppendFormat($"{indch + nameof(misc_state) + ':',-SizeBytes}{{0,-30}} # u8\n", hex ? $"0x{(byte)misc_state:X2}" : misc_state);
        return sb.ToString().Trim('\n');
    }
}
