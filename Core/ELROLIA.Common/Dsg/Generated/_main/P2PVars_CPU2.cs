/*
 * Maps an 8-byte record holding an enum state byte and three 16-bit values. Each is read and
 * written through Get and Set at a fixed offset from BytePtr. It reuses several field names from
 * P2PVars_CPU1, but with 16-bit timing values and no array.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
public class P2PVars_CPU2 : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;

    /// <summary>
    /// The literal 8 must stay equal to SizeBytes.
    /// </summary>
    protected override int SizeBytesLocal => 8;
    public STATE_GBC_P2P main_state
    {
        get => (STATE_GBC_P2P)Underlying.Get<byte>(BytePtr);
        set => Underlying.Set<byte>(BytePtr, (byte)value);
    }
    public ushort received_ts
    {
        // Offset 2 skips byte 1, which no property exposes, so the three ushorts sit at offsets 2,
        // 4 and 6.
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }
    public ushort ms_offset
    {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set<ushort>(BytePtr + 4, value);
    }
    public ushort ms_turn_around_time
    {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set => Underlying.Set<ushort>(BytePtr + 6, value);
    }

    public P2PVars_CPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public P2PVars_CPU2(byte[] data) : this(new Memory<byte>(data), 0) { }
    public P2PVars_CPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        // The enum is cast to byte for the two-digit hex form; otherwise its name, or its number
        // if no member matches, is printed.
        sb.AppendFormat($"{indch + nameof(main_state) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{(byte)main_state:X2}" : main_state);
        sb.AppendFormat($"{indch + nameof(received_ts) + ':',-40}{{0,-30}} # u16\n", hex ? $"0x{received_ts:X4}" : received_ts);
        sb.AppendFormat($"{indch + nameof(ms_offset) + ':',-40}{{0,-30}} # u16\n", hex ? $"0x{ms_offset:X4}" : ms_offset);
        sb.AppendFormat($"{indch + nameof(ms_turn_around_time) + ':',-40}{{0,-30}} # u16\n", hex ? $"0x{ms_turn_around_time:X4}" : ms_turn_around_time);
        return sb.ToString().Trim('\n');
    }
}
