/*
 * Serializes an extended request. The layout is the payload, its 2-byte Fletcher16, then ExtData
 * and a little-endian Fletcher32 of ExtData. The header records ExtData's length in ext_length.
 * Example: a 12-byte payload with 100 bytes of ExtData occupies 118 bytes, with the short checksum
 * at 12–13, data at 14–113 and the long checksum at 114–117.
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
using ELROLIA.Common.Util;

namespace Util.Structs;

public abstract class CynotoReqBaseExt : CynotoPktBase
{
    public abstract CynotoHeaderReqExtended Header { get; }

    public int ExtDataLength => ExtData?.Length ?? 0;
    /// <summary>
    /// The four extra bytes are the ExtData checksum and are counted even when ExtData is null.
    /// </summary>
    public override int TotalLength => PktData.Size + 2 + ExtDataLength + 4;

    public override void Pack(Span<byte> span)
    {
        if (span.Length < TotalLength) throw new ArgumentException("Span too small!");

        Header.dst = (byte)DstCpu;
        Header.length = (byte)PktData.Size;
        Header.cmd = Id;
        // Null ExtData is recorded as length 0.
        Header.ext_length = (uint)ExtDataLength;

        PktData.Pack(span[..PktData.Size]);

        var crc = CRC.Fletcher16(span[4..PktData.Size], (ushort)(span[0] | (span[1] << 8)), Id);
        span[PktData.Size + 0] = (byte)crc;
        span[PktData.Size + 1] = (byte)(crc >> 8);

        // Without ExtData nothing is written past the short checksum.
        if (ExtData != null)
        {
            ExtData.CopyTo(span[(PktData.Size + 2)..]);
            var extCrc = CRC.Fletcher32(ExtData);
            BinaryPrimitives.WriteUInt32LittleEndian(span[(PktData.Size + 2 + ExtDataLength)..], extCrc);
        }
    }

    public override void Unpack(ReadOnlySpan<byte> span) => PktData.Unpack(span);
}
