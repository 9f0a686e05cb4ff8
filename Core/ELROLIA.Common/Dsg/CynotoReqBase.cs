using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using CRC = Util.CRC;

namespace ELROLIA.Common.Dsg;

public abstract class CynotoReqBase : CynotoPktBase
{
    /// <summary>
    ///     The header of the packet.
    /// </summary>
    public abstract CynotoHeader Header { get; }

    /// <summary>
    ///     Total length of the string bytes of all the packet header data, size, and checksum.
    ///     Does not include length of ExtData field.
    /// </summary>
    public override int TotalLength => PktData.Size + 2;

    /// <summary>
    ///     Constructs and returns a Cynoto RX packet.
    /// </summary>
    /// <returns></returns>
    public byte[] Pack()
    {
        byte[] bytes = new byte[TotalLength];
        Pack(bytes.AsSpan());
        return bytes;
    }

    public override void Pack(Span<byte> span)
    {
        if (span.Length < TotalLength)
        {
            throw new ArgumentException("Span too small!");
        }

        // The header is written into the packet's own memory before Pack copies it, so the header
        // fields must be set first.
        Header.dst = (byte)DstCpu;
        Header.length = (byte)PktData.Size;
        Header.cmd = Id;

        PktData.Pack(span.Slice(0, PktData.Size));
        // The checksum skips the 4 header bytes and is seeded from the dst/length word and Id,
        // which matches the seed used in TryReadAnswer.
        var chk = CRC.Fletcher16(span.Slice(4, PktData.Size - 4), span[0] | (span[1] << 8), Id);
        // The checksum goes right after the data, low byte first, at offsets Size and Size + 1;
        // TotalLength is Size + 2, so there is room for it.
        span[PktData.Size] = (byte)chk;
        span[PktData.Size + 1] = (byte)(chk >> 8);
    }
}
