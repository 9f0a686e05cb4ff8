/*
 * Serializes a plain request. The header is filled from DstCpu, the payload size and Id, then the
 * payload is packed. A little-endian Fletcher16 checksum is appended after the payload. Example: a
 * 10-byte payload gives TotalLength 12, with the checksum at bytes 10 and 11.
 */
using StructLayoutAttribute = System.Runtime.InteropServices.StructLayoutAttribute;
using LayoutKind = System.Runtime.InteropServices.LayoutKind;
using CharSet = System.Runtime.InteropServices.CharSet;
using MarshalAsAttribute = System.Runtime.InteropServices.MarshalAsAttribute;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Buffers.Binary;
using Util.Garvevex.main_cmds;

namespace Util.Structs;

public abstract class CynotoReqBase : CynotoPktBase
{
    public abstract CynotoHeader Header { get; } 

    public override int TotalLength => PktData.Size + 2;

    /// <summary>
    /// Allocates exactly TotalLength bytes and fills them through the span overload.
    /// </summary>
    public byte[] Pack()
    {
        var buf = new byte[TotalLength];
        Pack(buf.AsSpan());
        return buf;
    }

    public override void Pack(Span<byte> span)
    {
        if (span.Length < TotalLength) throw new ArgumentException("Span too small!");

        Header.dst = (byte)DstCpu;
        // Length is stored as a byte, so it holds the payload size only up to 255.
        Header.length = (byte)PktData.Size;
        Header.cmd = Id;

        PktData.Pack(span[..PktData.Size]);

        // Checksums payload bytes 4 up to the end, seeded with bytes 0–1 read little-endian and
        // with Id.
        var crc = CRC.Fletcher16(span[4..PktData.Size], (ushort)(span[0] | (span[1] << 8)), Id);

        span[PktData.Size + 0] = (byte)crc;
        span[PktData.Size + 1] = (byte)(crc >> 8);
    }
}
