/*
 * Serialises requests. The destination, struct length and Id are written into the header, the
 * struct is packed at the start of the buffer, and a Fletcher-16 checksum follows it. Extended
 * requests then append ExtData and a little-endian Fletcher-32 of it.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using NullGuard;
using Serial.Data.Dsg;
using Util;

namespace Serial.Data.Structs
{
    /// <summary>
    /// Base class for requests
    /// </summary>
    public abstract class CynotoReqBase : CynotoPktBase
    {
        public override int TotalLength => PktData.Size + 2;

        [return: NotNull]
        public byte[] Pack()
        {
            var res = new byte[TotalLength];
            Pack(res.AsSpan());
            return res ?? throw new InvalidOperationException();
        }

        public override void Pack(Span<byte> span)
        {
            if (span.Length < TotalLength)
                throw new ArgumentException("Span too small!");
            
            Header.dst = (byte)DstCpu;
            Header.length = (byte)PktData.Size;
            Header.cmd = Id;
            
            PktData.Pack(span.Slice(0, PktData.Size));
            // The checksum covers the packed struct from byte 4 on, seeded with the first two
            // packed bytes read little-endian and with the Id. For a 10-byte struct it lands in
            // bytes 10 and 11, low byte first.
            var crc = CRC.Fletcher16(span[4..PktData.Size], span[0] | (span[1] << 8), Id);
            span[PktData.Size + 0] = (byte)(crc);
            span[PktData.Size + 1] = (byte)(crc >> 8);
        }

        public abstract CynotoHeader Header { get; }
    }
    
    /// <summary>
    /// Base class for extended requests
    /// </summary>
    public abstract class CynotoReqBaseExt : CynotoPktBase
    {
        public int ExtDataLength => ExtData?.Length ?? 0;
        /// <summary>
        /// The layout is struct, 2 checksum bytes, ExtData, then 4 checksum bytes. A 10-byte struct
        /// with 20 bytes of ExtData needs 36 bytes, with ExtData at 12 to 31 and its checksum at 32
        /// to 35.
        /// </summary>
        public override int TotalLength => PktData.Size + 2 + ExtDataLength + 4;

        public override void Pack(Span<byte> span)
        {
            if (span.Length < TotalLength)
                throw new ArgumentException("Span too small!");
            if (ExtData == null)
                throw new InvalidOperationException("ExtData not set!");
            
            Header.dst = (byte)DstCpu;
            Header.length = (byte)PktData.Size;
            Header.cmd = Id;

            Header.ext_length = (UInt32)ExtDataLength;
            
            PktData.Pack(span.Slice(0, PktData.Size));
            var crc = CRC.Fletcher16(span[4..PktData.Size], span[0] | (span[1] << 8), Id);
            span[PktData.Size + 0] = (byte)(crc);
            span[PktData.Size + 1] = (byte)(crc >> 8);
            
            ExtData.CopyTo(span[(PktData.Size+2)..]);
            var crc2 = CRC.Fletcher32(ExtData);
            BinaryPrimitives.WriteUInt32LittleEndian(span[(PktData.Size + 2 + ExtDataLength)..], crc2);
        }

        public override void Unpack(ReadOnlySpan<byte> span) => PktData.Unpack(span);
        public abstract CynotoHeaderReqExtended Header { get; }
    }
}
