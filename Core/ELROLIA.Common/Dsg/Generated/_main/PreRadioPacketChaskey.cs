/*
 * Maps a 52-byte packet as a 32-bit counter, 16 ushort entries and 16 byte entries placed back to
 * back. The counter goes through Get and Set at BytePtr, and the two arrays sit at bit offsets
 * from bitIdx in the shared buffer.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
public class PreRadioPacketChaskey : StructWrapper
{
    public const int SizeBits = 416;
    public const int SizeBytes = 52;

    protected override int SizeBytesLocal => SizeBytes;
    public uint frame_counter_40bit_upper32
    {
        get => Underlying.Get<uint>(BytePtr);
        set => Underlying.Set<uint>(BytePtr, value);
    }
    public ArrayWrapper<ushort> inv_mems { get; }
    public ArrayWrapper<byte> inv_delays { get; }

    public PreRadioPacketChaskey(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 32 places inv_mems right after the 4-byte counter. Its 16 ushorts run to bit 287, so
        // inv_delays starts at bit 288.
        inv_mems = new ArrayWrapper<ushort>(32 + bitIdx, underlying, new int[] { 16, });
        // Unlike PreRadioPacket, inv_delays holds bytes here: 16 bytes add 128 bits, for 416 bits
        // in total.
        inv_delays = new ArrayWrapper<byte>(288 + bitIdx, underlying, new int[] { 16, });
    }

    public PreRadioPacketChaskey(byte[] data) : this(new Memory<byte>(data), 0) { }
    public PreRadioPacketChaskey() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendFormat($"{indch + nameof(frame_counter_40bit_upper32) + ':',-40}{{0,-30}} # u32\n", hex ? $"0x{frame_counter_40bit_upper32:X8}" : frame_counter_40bit_upper32);
        sb.AppendLine($"{indch}inv_mems: # ushort");
        sb.AppendLine($"{inv_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}inv_delays: # byte");
        sb.AppendLine($"{inv_delays.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
