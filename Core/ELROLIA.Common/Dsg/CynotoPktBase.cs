using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg;

public abstract class CynotoPktBase
{
    public abstract string Name { get; }
    public abstract ushort Id { get; }

    /// <summary>
    ///     The number of bytes following the length field, excluding the checksum. Command id and packet data.
    /// </summary>
    public virtual int TotalLength => PktData.Size + 2;

    /// <summary>
    ///     The number of bytes from and including the command id to before the checksum.
    /// </summary>
    public int MainPktLen => PktData.Size + 2;

    protected abstract StructWrapper PktData { get; }

    /// <summary>
    /// The lowest bit of the command id marks a packet that carries extended data.
    /// </summary>
    public bool IsExtended => (Id & 1) > 0;

    public virtual byte[]? ExtData { get; set; }
    public abstract void Pack(Span<byte> span);

    /// <summary>
    ///     The CPU to send to.
    ///     0 = Null
    ///     1 = Radio
    ///     2 = Radio can
    ///     3 = Simple can
    /// </summary>
    public int DstCpu { get; set; } = 1;

    /// <summary>
    ///     Access to the underlying packet data.
    /// </summary>
    public StructWrapper DataFromDerived => PktData;

    public virtual void Unpack(ReadOnlySpan<byte> span)
    {
        PktData.Unpack(span);
    }
}
