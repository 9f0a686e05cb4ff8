/*
 * Reads and writes a 9-byte record of one byte, one uint and two ushorts, packed with no padding.
 * Each field is accessed at a fixed offset from BytePtr, the byte through the span and the others
 * through Get and Set. The record holds no arrays, so the constructor only forwards to the base.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
public class ProbeConstantData : StructWrapper
{
    public const int SizeBits = 72;
    public const int SizeBytes = 9;

    /// <summary>
    /// The literal 9 must stay equal to SizeBytes.
    /// </summary>
    protected override int SizeBytesLocal => 9;
    public byte cynoto_hw_type
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public uint product_table_ptr
    {
        // Fields are packed, so the uint starts at byte 1 and the ushorts at bytes 5 and 7, each
        // directly after the previous field.
        get => Underlying.Get<uint>(BytePtr + 1);
        set => Underlying.Set<uint>(BytePtr + 1, value);
    }
    public ushort product_table_size
    {
        get => Underlying.Get<ushort>(BytePtr + 5);
        set => Underlying.Set<ushort>(BytePtr + 5, value);
    }
    public ushort protocol_product_specific_type
    {
        get => Underlying.Get<ushort>(BytePtr + 7);
        set => Underlying.Set<ushort>(BytePtr + 7, value);
    }

    public ProbeConstantData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public ProbeConstantData(byte[] data) : this(new Memory<byte>(data), 0) { }
    public ProbeConstantData() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendFormat($"{indch + nameof(cynoto_hw_type) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{cynoto_hw_type:X2}" : cynoto_hw_type);
        // Hex widths follow field size, X8 for the uint and X4 for the ushorts, so 258 in a ushort
        // prints as 0x0102.
        sb.AppendFormat($"{indch + nameof(product_table_ptr) + ':',-40}{{0,-30}} # u32\n", hex ? $"0x{product_table_ptr:X8}" : product_table_ptr);
        sb.AppendFormat($"{indch + nameof(product_table_size) + ':',-40}{{0,-30}} # u16\n", hex ? $"0x{product_table_size:X4}" : product_table_size);
        sb.AppendFormat($"{indch + nameof(protocol_product_specific_type) + ':',-40}{{0,-30}} # u16\n", hex ? $"0x{protocol_product_specific_type:X4}" : protocol_product_specific_type);
        return sb.ToString().Trim('\n');
    }
}
