/*
 * Lays out a 136-byte packet: a channel byte, a pad byte, a 16-bit slot, two 16-entry ushort
 * arrays, a 32-bit id and a 16-entry uint array. Scalars use byte offsets from BytePtr and arrays
 * use bit offsets from bitIdx, and together they tile the buffer end to end. PrettyPrint emits the
 * members in layout order.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
public class PreRadioPacket : StructWrapper
{
    public const int SizeBits = 1088;
    public const int SizeBytes = 136;

    protected override int SizeBytesLocal => SizeBytes;
    public byte radio_channel
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public byte _pad1
    {
        get => Underlying.Span[BytePtr + 1];
        // _pad1 is exposed like any other field, which keeps my_slot at byte offset 2.
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public ushort my_slot
    {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }
    public ArrayWrapper<ushort> inv_mems { get; }
    public ArrayWrapper<ushort> inv_delays { get; }
    public uint cfg_id
    {
        // Byte 68 follows inv_delays, which starts at bit 288 (byte 36) and spans 16 ushorts to
        // byte 67.
        get => Underlying.Get<uint>(BytePtr + 68);
        set => Underlying.Set<uint>(BytePtr + 68, value);
    }
    public ArrayWrapper<uint> serial_nrs { get; }

    public PreRadioPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 32 is byte 4, right after my_slot. 16 ushorts span 256 bits, so inv_delays starts at
        // bit 288.
        inv_mems = new ArrayWrapper<ushort>(32 + bitIdx, underlying, new int[] { 16, });
        inv_delays = new ArrayWrapper<ushort>(288 + bitIdx, underlying, new int[] { 16, });
        // Bit 576 is byte 72, just after cfg_id. 16 uints add 512 bits, ending at bit 1088, the
        // value of SizeBits.
        serial_nrs = new ArrayWrapper<uint>(576 + bitIdx, underlying, new int[] { 16, });
    }

    public PreRadioPacket(byte[] data) : this(new Memory<byte>(data), 0) { }
    public PreRadioPacket() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendFormat($"{indch + nameof(radio_channel) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{radio_channel:X2}" : radio_channel);
        sb.AppendFormat($"{indch + nameof(_pad1) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{_pad1:X2}" : _pad1);
        sb.AppendFormat($"{indch + nameof(my_slot) + ':',-40}{{0,-30}} # u16\n", hex ? $"0x{my_slot:X4}" : my_slot);
        sb.AppendLine($"{indch}inv_mems: # ushort");
        sb.AppendLine($"{inv_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}inv_delays: # ushort");
        sb.AppendLine($"{inv_delays.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{indch + nameof(cfg_id) + ':',-40}{{0,-30}} # u32\n", hex ? $"0x{cfg_id:X8}" : cfg_id);
        sb.AppendLine($"{indch}serial_nrs: # uint");
        sb.AppendLine($"{serial_nrs.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
