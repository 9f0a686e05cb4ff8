using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using CRC = Util.CRC;

namespace ELROLIA.Common.Dsg;

/// <summary>
///     This type is used when telegram responses are decoded from incoming byte-streams.
/// </summary>
public abstract class CynotoAnsFactory
{
    private readonly ILogger<CynotoAnsFactory> _logger = Logging.GetLogger<CynotoAnsFactory>();

    /// <summary>
    ///     Decode a response from CPU ID
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    public abstract CynotoPktBase FromCmd(ushort cmd);

    /// <summary>
    ///     Read a telegram response from a RX sequence-buffer of received bytes.
    /// </summary>
    /// <param name="sequence">The buffer of received bytes. Will be loaded with a Cynoto request-response pair.</param>
    /// <param name="ans">The Cynoto response packet.</param>
    /// <param name="consumed">Where the reading stopped in the RX buffer.</param>
    /// <returns>Was a valid Cynoto-Response packet aquired from the RX buffer?</returns>
    public bool TryReadAnswer(
        ReadOnlySequence<byte> sequence,
        [NotNullWhen(true)] out CynotoPktBase? ans,
        out SequencePosition consumed)
    {
        SequenceReader<byte> reader = new(sequence);

        // 0xFF marks the start of a frame; consumed is set before it, so an incomplete frame is
        // read again from its start on the next call.
        while (reader.TryAdvanceTo(0xFF, advancePastDelimiter: false))
        {
            consumed = reader.Position;

            // Skips every 0xFF in a row, so repeated start bytes are allowed before the header.
            reader.AdvancePast(0xFF); // Could be a second one.
            SequencePosition afterStart = reader.Position;

            if (reader.Remaining < 6)
            {
                // wait if a packet isnt complete
                ans = null;
                return false;
            }

            if (!(
                    reader.TryRead(out byte dst)
                    && reader.TryRead(out byte length)
                ))
            {
                // preamble
                continue;
            }

            // The length field counts the bytes from dst up to, but not including, the checksum;
            // the header fields are part of it.
            int bytesAfterLen = length + 2;

            if (reader.Remaining < bytesAfterLen - 2)
            {
                // wait if a packet isnt complete
                ans = null;
                return false;
            }


            if (!TryReadUint16(ref reader, out ushort cmd))
            {
                continue;
            }

            bool isExtended = (cmd & 1) == 1;
            uint extSize = 0;
            if (isExtended)
            {
                if (!TryReadUint32(ref reader, out extSize))
                {
                    continue;
                }

                // The extended size is only looked at here; rewinding puts the reader back so that
                // the checksum loop covers those bytes too.
                reader.Rewind(4);
            } // if failed extended parse with fse, just continue for now

            // The Fletcher state is seeded from dst, length and cmd, as in CynotoReqBase.Pack: the
            // low sum comes from the first word mod 255 and the high sum from cmd mod 255.
            ushort fletCheck = (ushort)((dst | (length << 8)) % 0xFF | ((cmd % 0xFF) << 8));

            // The 4 header bytes were already folded into the seed, so only length - 4 payload
            // bytes remain to be summed.
            int checkLen = length - 4;
            while (checkLen > 0)
            {
                ReadOnlySpan<byte> checkSpan = reader.UnreadSpan;
                if (checkLen < checkSpan.Length)
                {
                    checkSpan = checkSpan.Slice(0, checkLen);
                }

                reader.Advance(checkSpan.Length);

                fletCheck = CRC.Fletcher16(checkSpan, fletCheck & 0xFF, fletCheck >> 8);
                checkLen -= checkSpan.Length;
            }

            if (!TryReadUint16(ref reader, out ushort fcs))
            {
                continue;
            }

            if (fcs != fletCheck)
            {
                // If checksum error, just skip and check again after this start byte.
                _logger.LogError("Got bad fcs checksum: {rec} != {calc}", fcs, fletCheck);
                reader = new SequenceReader<byte>(sequence.Slice(afterStart));
                continue;
            }

            // Moves back to dst so that pktData holds the whole frame from the header up to the
            // checksum.
            reader.Rewind(2 + length);

            ReadOnlySpan<byte> pktData;
            if (reader.UnreadSpan.Length >= length)
            {
                pktData = reader.UnreadSpan.Slice(0, length);
            }
            else
            {
                // The frame crosses sequence segments, so it is copied into one contiguous buffer.
                Span<byte> span = new Span<byte>(new byte[length]);
                if (!reader.TryCopyTo(span))
                {
                    continue;
                }

                pktData = span;
            }

            CynotoPktBase ansData;
            try
            {
                ansData = FromCmd(cmd);
            }
            catch (ArgumentException)
            {
                _logger.LogError("Unknown cmd id: 0x{cmd:X4}", cmd);
                continue;
            }

            ans = ansData;
            ans.DstCpu = dst;

            // The packet type's declared size must match what was received, or the data is not
            // unpacked.
            if (ans.TotalLength != pktData.Length + 2)
            {
                _logger.LogError(
                    "Command {cmdName} is defined with length {cmdLen} but received {rxCount} bytes.",
                    ans.Name,
                    ans.TotalLength,
                    pktData.Length + 2
                );
                continue;
            }

            ansData.Unpack(pktData);
            reader.Advance(pktData.Length + 2);

            if (!isExtended)
            {
                consumed = reader.Position;
                return true;
            }

            if (extSize == 0)
            {
                consumed = reader.Position;
                return true;
            }

            // The extended data also needs 4 more bytes for its Fletcher-32 checksum before it can
            // be read.
            if (reader.Remaining < (long)extSize + 4)
            {
                return false;
            }

            CynotoAnsBaseExt ansExt = (CynotoAnsBaseExt)ansData;

            ansExt.ExtData = new byte[extSize];
            if (!reader.TryCopyTo(ansExt.ExtData))
            {
                return false;
            }

            reader.Advance(ansExt.ExtData.Length);

            uint extDataCheck = CRC.Fletcher32(ansExt.ExtData);

            TryReadUint32(ref reader, out uint extFcs);

            if (extFcs == extDataCheck)
            {
                consumed = reader.Position;
                return true;
            }

            _logger.LogError(
                "Extdata bad cs (calc != rx): {calc} != {rx} cmd {ansName}.",
                extDataCheck,
                extFcs,
                ansData.Name
            );
            consumed = reader.Position;
            return false;
        }

        consumed = reader.Position;
        ans = default;
        return false;
    }

    /// <summary>
    /// Reads two bytes in little-endian order, even when they lie in different segments.
    /// </summary>
    public static bool TryReadUint16(ref SequenceReader<byte> reader, out ushort value)
    {
        value = 0;
        if (!reader.TryRead(out byte len1))
        {
            return false;
        }

        if (!reader.TryRead(out byte len2))
        {
            return false;
        }

        value = (ushort)(len1 | (len2 << 8));

        return true;
    }

    public static bool TryReadUint32(ref SequenceReader<byte> reader, out uint value)
    {
        value = 0;

        // Fast path when all four bytes are in the current segment; otherwise they are read one
        // byte at a time, little-endian.
        if (reader.UnreadSpan.Length >= 4)
        {
            value = reader.UnreadSpan.GetUInt32();
            reader.Advance(4);
            return true;
        }

        if (!reader.TryRead(out byte len1))
        {
            return false;
        }

        if (!reader.TryRead(out byte len2))
        {
            return false;
        }

        if (!reader.TryRead(out byte len3))
        {
            return false;
        }

        if (!reader.TryRead(out byte len4))
        {
            return false;
        }

        value = (uint)(len1 | (len2 << 8) | (len3 << 16) | (len4 << 24));
        return true;
    }
}
