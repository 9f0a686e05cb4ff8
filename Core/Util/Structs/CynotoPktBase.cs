/*
 * Shared shape of a packet: an ID, a destination CPU, and a payload struct followed by a 2-byte
 * checksum.
 */
namespace Util.Structs;

public abstract class CynotoPktBase
{
    public int DstCpu { get; set; } = 1;
    public abstract string Name { get; }
    public abstract ushort Id { get; }

    protected abstract StructWrapper PktData { get; }

    public virtual int TotalLength => PktData.Size + 2;
    public int MainPktLen => PktData.Size + 2;
    /// <summary>
    /// The low bit of Id marks extended packets: 0x21 is extended, 0x20 is not.
    /// </summary>
    public bool IsExtended => (Id & 1) > 0;

    public virtual byte[]? ExtData { get; set; }

    public virtual void Unpack(ReadOnlySpan<byte> span) => PktData.Unpack(span);
    public abstract void Pack(Span<byte> span);
}
