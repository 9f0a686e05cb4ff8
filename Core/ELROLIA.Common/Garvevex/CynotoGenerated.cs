using System;
using System.Collections.Generic;

namespace ELROLIA.Common.Dsg;

/// <summary>
///     Only for requests with extended header i.e. firmware flash or spi writing.
///     Has a response as well
///     ExtData should not be too big because microcontroller does not have enough ram
/// </summary>
public abstract class CynotoReqBaseExt : CynotoPktBase
{
    /// <summary>
    /// Pack writes dst, length, cmd and ext_length through this header, so it must be the same
    /// header object that PktData serializes.
    /// </summary>
    public abstract Generated._main.CynotoHeaderReqExtended Header { get; }

    /// <summary>
    ///     May be zero length
    /// </summary>
    public int ExtDataLength => ExtData?.Length ?? 0;

    /// <summary>
    ///     Based on PktData + ExtData lengths
    /// </summary>
    public override int TotalLength => PktData.Size + 2 + ExtDataLength + 4;

    /// <summary>
    /// Frame layout: PktData, then a 2-byte Fletcher-16, then ExtData, then a 4-byte Fletcher-32;
    /// the Fletcher-32 is written only when ExtData is non-null.
    /// </summary>
    public override void Pack(Span<byte> span)
    {
        if (span.Length < TotalLength)
            throw new ArgumentException("Span too small!");

        // The header fields must be set before PktData.Pack, because packing copies them into the
        // span.
        Header.dst = (byte)DstCpu;
        Header.length = (byte)PktData.Size;
        Header.cmd = Id;
        Header.ext_length = (uint)ExtDataLength;

        PktData.Pack(span[..PktData.Size]);

        // Calculate Fletcher-16 for normal data
        var crc16 = global::Util.CRC.Fletcher16(span.Slice(4, PktData.Size - 4), (ushort)(span[0] | (span[1] << 8)), Id);
        // The checksum goes low byte first, right after PktData.
        span[PktData.Size + 0] = (byte)(crc16 >> 0);
        span[PktData.Size + 1] = (byte)(crc16 >> 8);

        if (ExtData != null)
        {
            // ExtData starts after the 2-byte Fletcher-16. Example: with PktData.Size 16 and 100
            // bytes of ExtData, ExtData fills 18..117 and its Fletcher-32 fills 118..121.
            ExtData.CopyTo(span[(PktData.Size + 2)..]);

            // Calculate Fletcher-32 for extra data
            var crc32 = global::Util.CRC.Fletcher32(ExtData);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32LittleEndian(
                span[(PktData.Size + 2 + ExtDataLength)..], crc32);
        }
    }

    /// <summary>
    /// Only PktData is read back. ExtData and both checksums are neither parsed nor verified here.
    /// </summary>
    public override void Unpack(ReadOnlySpan<byte> span)
    {
        PktData.Unpack(span);
    }
}

/// <summary>
///     Has no extended header
///     There is no extended data section for answers
/// </summary>
public abstract class CynotoAnsBase : CynotoPktBase
{
    public abstract Generated._main.CynotoHeader Header { get; }

    /// <summary>
    /// cmd value 2 marks a NOK answer.
    /// </summary>
    public bool IsNok => Header.cmd == 2;

    /// <summary>
    /// A wait hint is a CynotoAnswerNOK whose error_code is 0x7fffffff instead of a real error.
    /// </summary>
    public bool IsWaitinfo => this is Generated._main.CynotoAnswerNOK nok && nok.Data.error_code == 0x7fffffff;

    /// <summary>
    /// The wait hint's info value is read as milliseconds and cast to int. Any other answer gives
    /// 0.
    /// </summary>
    public int WaitInfoMs => IsWaitinfo ? (int)((Generated._main.CynotoAnswerNOK)(object)this).Data.info : 0;

    /// <summary>
    /// Answers are only received, so packing one always throws.
    /// </summary>
    public override void Pack(Span<byte> span)
    {
        throw new InvalidOperationException();
    }
}

/// <summary>
///     Has extended header
///     There is no extended data section for answers
/// </summary>
public abstract class CynotoAnsBaseExt : CynotoPktBase
{
    public abstract Generated._main.CynotoHeaderAnsExtended Header { get; }

    /// <summary>
    /// Extended answers are only received, so packing always throws.
    /// </summary>
    public override void Pack(Span<byte> span)
    {
        throw new InvalidOperationException();
    }
}
