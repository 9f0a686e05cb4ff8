/*
 * Views a 30-byte packet as one status byte followed by 29 data bytes, both read and written in
 * place on the wrapped memory.
 */
namespace ELROLIA.Common.Dsg.Generated._main;
public class NrmlEndPkt : StructWrapper
{
    public const int SizeBits = 240;
    public const int SizeBytes = 30;

    protected override int SizeBytesLocal => SizeBytes;
    public byte status
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public ArrayWrapper<byte> data { get; }

    public NrmlEndPkt(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // data starts 8 bits in, right after status, and 8 + 29 × 8 = 240 bits, matching SizeBits.
        data = new ArrayWrapper<byte>(8 + bitIdx, underlying, new int[] { 29, });
    }

    public NrmlEndPkt(byte[] data) : this(new Memory<byte>(data), 0) { }
    public NrmlEndPkt() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        // Interpolation first builds a format string whose label is left-aligned in 40 columns.
        // AppendFormat then fills {0} with the value padded to 30, so status 5 prints as 0x05 in
        // hex mode and as 5 otherwise.
        sb.AppendFormat($"{indch + nameof(status) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{status:X2}" : status);
        sb.AppendLine($"{indch}data: # byte");
        sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
