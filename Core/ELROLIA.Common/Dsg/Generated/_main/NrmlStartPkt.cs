/*
 * Splits a 30-byte packet into a 10-byte pad followed by two status-plus-data groups: status0 with
 * 13 data bytes, then status1 with 5. Status bytes are placed by byte offset from BytePtr, while
 * the arrays are placed by bit offset from bitIdx. The two schemes must agree so the members tile
 * the buffer without overlap.
 */
namespace ELROLIA.Common.Dsg.Generated._main;
public class NrmlStartPkt : StructWrapper
{
    public const int SizeBits = 240;
    public const int SizeBytes = 30;

    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<byte> pad { get; }
    public byte status0
    {
        // Byte 10 sits right after the pad, which covers bits 0 to 79.
        get => Underlying.Span[BytePtr + 10];
        set => Underlying.Span[BytePtr + 10] = value;
    }
    public ArrayWrapper<byte> data0 { get; }
    public byte status1
    {
        // Byte 24 follows data0, which covers bytes 11 to 23.
        get => Underlying.Span[BytePtr + 24];
        set => Underlying.Span[BytePtr + 24] = value;
    }
    public ArrayWrapper<byte> data1 { get; }

    public NrmlStartPkt(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        pad = new ArrayWrapper<byte>(0 + bitIdx, underlying, new int[] { 10, });
        // Bit 88 is byte 11, just past status0. data1 at bit 200 is byte 25, and its 5 bytes end
        // at bit 240, the full SizeBits.
        data0 = new ArrayWrapper<byte>(88 + bitIdx, underlying, new int[] { 13, });
        data1 = new ArrayWrapper<byte>(200 + bitIdx, underlying, new int[] { 5, });
    }

    public NrmlStartPkt(byte[] data) : this(new Memory<byte>(data), 0) { }
    public NrmlStartPkt() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendLine($"{indch}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{indch + nameof(status0) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{status0:X2}" : status0);
        sb.AppendLine($"{indch}data0: # byte");
        sb.AppendLine($"{data0.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{indch + nameof(status1) + ':',-40}{{0,-30}} # u8\n", hex ? $"0x{status1:X2}" : status1);
        sb.AppendLine($"{indch}data1: # byte");
        sb.AppendLine($"{data1.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
