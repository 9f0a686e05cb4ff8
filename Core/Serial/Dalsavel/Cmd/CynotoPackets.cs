/*
 * Parses reply frames out of a buffered byte sequence. TryReadAnswer scans for the 0xFF preamble
 * and checks the destination byte, the length byte and a 16-bit checksum. When the command's low
 * bit is set, it also reads a length-prefixed extension block with its own 32-bit checksum. A
 * valid frame becomes a CynotoRawReply holding the command, payload and extension bytes.
 * FailFactory supplies the exception for a read that cannot fail.
 */
using System;
using System.Buffers;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

using Util;
using Util.Logging;

using Serial.Data.Structs;
using Serial.Data.Dsg;

namespace Serial.Dalsavel.Cmd
{
    public class CynotoRawReply
    {
        public const byte Preamble = 0xFF;

        public ushort Cmd { get; }

        private readonly byte[] _payload;
        public byte[] Payload => _payload ?? throw new InvalidOperationException();

        private readonly byte[] _extData;
        public byte[] ExtData => _extData ?? throw new InvalidOperationException();

        /// <summary>
        /// ExtData defaults to an empty array, so it does not throw for frames without an
        /// extension.
        /// </summary>
        private CynotoRawReply(ushort cmd, byte[] payload, byte[]? extData = null)
        {
            Cmd = cmd;
            _payload = payload;
            _extData = extData ?? Array.Empty<byte>();
        }

        public static bool TryReadAnswer(
            ReadOnlySequence<byte> buffer,
            [NotNullWhen(returnValue: true)]
            out CynotoRawReply? answer,
            out SequencePosition consumedTo)
        {
            answer = null;
            // On a false return, consumedTo marks where incomplete or unscanned data begins; for a
            // partial frame, that is the frame's own preamble.
            consumedTo = buffer.Start;

            var reader = new SequenceReader<byte>(buffer);

            while (reader.TryAdvanceTo(Preamble, advancePastDelimiter: false))
            {
                consumedTo = reader.Position;
                reader.AdvancePast(Preamble);
                Log.Debug($"Attempting packet start");

                // Six bytes after the preamble is the smallest possible frame: destination,
                // length, two command bytes and two checksum bytes, with an empty payload.
                if (reader.Remaining < 6)
                {
                    return false;
                }

                if (!reader.TryRead(out var dstCpu))
                {
                    throw FailFactory.Unexpected();
                }

                // Only frames addressed to 0 are kept; after each rejection the loop resumes
                // scanning from the reader's current position.
                if (dstCpu != 0)
                {
                    Log.Debug($"Dst was {dstCpu} (should be 0 to PC)!");
                    continue;
                }

                if (!reader.TryRead(out var len) || len < 4)
                {
                    continue;
                }

                // buf starts at the destination byte: [0] destination, [1] length, [2..4] command,
                // [4..len] payload, and the last two bytes hold the checksum. For len = 6, buf is
                // 8 bytes with a 2-byte payload. Rewind(2) steps back over the two bytes already
                // read.
                Span<byte> buf = new byte[len + 2];
                reader.Rewind(2);
                if (!reader.TryCopyTo(buf))
                {
                    return false;
                }
                // The reader is now past the whole frame, so a checksum mismatch below resumes
                // scanning after that frame rather than just after its preamble.
                reader.Advance(buf.Length);

                var cmd = buf[2..].GetUInt16();
                var baseCrc = buf[^2..].GetUInt16();
                // The checksum covers the payload, the first two buffer bytes read as one 16-bit
                // value, and the command.
                var computedBaseCrc =
                    Util.CRC.Fletcher16(
                        payload: buf[4..len],
                        len: buf.GetUInt16(),
                        cmd: cmd);

                if (baseCrc != computedBaseCrc)
                {
                    continue; //Try scanning for next packet
                }

                // For an odd command, the first four payload bytes give the extension length and
                // the payload proper is buf[8..len]. The reply's command has the flag cleared by
                // subtracting 1.
                var hasExtraData = (cmd & 0x01) > 0;
                if (!hasExtraData)
                {
                    answer = new(cmd: cmd, payload: buf[4..len].ToArray());
                    consumedTo = reader.Position;
                    return true;
                }

                var extDataLen = buf[4..].GetUInt32();
                var payload = buf[8..len];

                // The four extra bytes are the trailing 32-bit checksum of the extension block.
                if (reader.Remaining < extDataLen + 4)
                {
                    return false; //Must read more to meaningly determine whether the message was fully read
                }

                var extData = new byte[extDataLen];
                if (!reader.TryCopyTo(extData))
                {
                    continue;
                }
                reader.Advance(extData.Length);

                Span<byte> extCrc = new byte[4];
                if (!reader.TryCopyTo(extCrc))
                {
                    continue;
                }
                reader.Advance(4);

                var extCrcNum = extCrc.GetUInt32();
                var computedExtCrcNum = Util.CRC.Fletcher32(extData);

                if (extCrcNum != computedExtCrcNum)
                {
                    continue;
                }

                consumedTo = reader.Position;
                answer = new(
                    cmd: (ushort)(cmd - 1),
                    payload: payload.ToArray(),
                    extData: extData);
                return true;
            }

            // No further preamble was found, so the reader's position is reported as consumed.
            consumedTo = reader.Position;
            return false;
        }

        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);
    }

    public static class FailFactory
    {
        public static Exception Unexpected() => new Exception("Not expected.");
    }
}
