/*
 * Views a 21-byte packet as one status byte followed by 20 data bytes, both read and written in
 * place on the wrapped memory. It has the same shape as NrmlEndPkt but a shorter payload.
 */
namespace ELROLIA.Common.Dsg.Generated._main;
public class NrmlMiddlePkt : StructWrapper
{
    public const int SizeBits = 168;
    public const int SizeBytes = 21;

    protected override int SizeBytesLocal => SizeBytes;
    public byte status
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public ArrayWrapper<byte> data { get; }

    public NrmlMiddlePkt(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // 8 bits for status plus 20 bytes of data give 168 bits, the value of SizeBits.
        data = new ArrayWrapper<byte>(8 + bitIdx, underlying, new int[] { 20, });
    }

    /// <summary>
    /// The array is wrapped without copying, so edits through status or data land in the caller's
    /// array.
    /// </summary>
    public NrmlMiddlePkt(byte[] data) : this(new Memory<byte>(data), 0) { }
    public NrmlMiddlePkt() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendFormat($"{indch + nameof(status) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{status:X2}" : status);
        sb.AppendLine($"{indch}data: # byte");
        sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
