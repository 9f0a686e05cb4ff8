using System;
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using ELROLIA.Common.Util;
using Util.Structs;

#nullable enable

namespace Util.Garvevex;

/// <summary>
/// Scans a byte stream for 0xFF-delimited answer packets and turns the first one that validates
/// into a packet object through FromCmd.
/// </summary>
public abstract class CynotoAnsFactory
{
    /// <summary>
    /// consumed marks where the caller may discard input. When the result is false, it still points
    /// at the last candidate delimiter, so a partial packet is kept for the next call.
    /// </summary>
    public bool TryReadAnswer(ReadOnlySequence<byte> sequence, [NotNullWhen(true)] out CynotoPktBase? ans, out SequencePosition consumed)
    {
        var reader = new SequenceReader<byte>(sequence);

        // Identify plausible starting position as first instance of 0xFF
        while (reader.TryAdvanceTo(0xFF, advancePastDelimiter: false))
        {
            // Update consumption
            consumed = reader.Position; // possible plausible starting position of an incoming packet

            // Reset and seek delimiter
            reader.AdvancePast(0xFF);
            // The header after 0xFF is dstCpu, pl, and a 16-bit cmdle whose low bit flags a
            // following 32-bit extended length.
            var plausibleIndexAfterDelim = reader.Position; // index of cmdl field if delim was real

            //
            // Check header, start parsing
            //

            // Header (incl. cmdl): 6bytes min.
            if (reader.Remaining < 6)
            {
                ans = null;
                return false; // Not enough data to parse header, more bytes needed
            }
            // pl is one byte, so a packet body is at most 255 bytes.
            if (reader.TryRead(out var dstCpu)
                && reader.TryRead(out var pl))
            {
                // Full length of packet is pl+2.
                var ansFullLength = pl + 2;

                //
                // Read contents, validate
                //

                if (reader.Remaining < ansFullLength - 2)
                {
                    ans = null;
                    return false; // Not enough data, more bytes needed
                }

                // If the packet has an extension, the extended length is peeked and then rewound,
                // so that the checksum covers those four bytes too.
                if (TryReadUint16(ref reader, out var cmdle))
                {
                    var hasext = (cmdle & 0b1) == 0b1;
                    uint extlen = 0;
                    // A short read here moves on to the next 0xFF candidate instead of asking for
                    // more data.
                    if (hasext && !TryReadUint32(ref reader, out extlen))
                    {
                        continue;
                    }
                    reader.Rewind(hasext ? 4 : 0);

                    //
                    // Validate CRC. 
                    // Done this way with CRC at end to avoid double-reading buffer into a temporary span and re-copying.
                    //

                    var dstCpuMod = ((dstCpu | (pl << 8)) % 255);
                    var cmdlMod = ((cmdle >> 0) % 255);
                    // The Fletcher-16 seed is built from the header. For example, dstCpu=1 and
                    // pl=8 give (1|0x800)%255 = 9 for the low byte.
                    var reg = (ushort) (dstCpuMod | (cmdlMod << 8));

                    // seek CRC
                    var seek = pl - 4;
                    // This walks pl-4 bytes segment by segment, so a payload split across buffers
                    // is checksummed without copying it.
                    while (seek > 0)
                    {
                        var current = reader.UnreadSpan;
                        if (seek < current.Length)
                        {
                            current = current.Slice(0, seek);
                        }

                        reader.Advance(current.Length);
                        reg = CRC.Fletcher16(current, reg & 0xFF, reg >> 8);
                        seek -= current.Length;
                    }

                    // The checksum is stored little-endian after the payload and must equal the
                    // running register. A mismatch drops this candidate, and the scan goes on after
                    // its delimiter.
                    if (TryReadUint16(ref reader, out var chksumByte) && chksumByte == reg)
                    {
                        // back up
                        var backup = 2 + pl;
                        // The reader rewinds over the checksum and body so the payload can be
                        // taken from its start, either as a span or copied when it crosses
                        // segments.
                        reader.Rewind(backup);

                        ReadOnlySpan<byte> plData;

                        if (reader.UnreadSpan.Length >= pl)
                        {
                            plData = reader.UnreadSpan.Slice(0, pl);
                        }
                        else
                        {
                            var tmp = new byte[pl];
                            if (!reader.TryCopyTo(tmp))
                                continue;
                            plData = tmp;
                        }

                        try
                        {
                            // The extension bit is cleared before lookup, so one command code maps
                            // to the same type with or without extended data.
                            ans = FromCmd((ushort)(cmdle & ~0b1)); // factory
                        }
                        catch (ArgumentException)
                        {
                            // read cmd not found (for this reader)
                            continue;
                        }

                        ans.DstCpu = dstCpu;
                        // The declared length must agree with the concrete type's TotalLength, or
                        // the candidate is skipped.
                        if (ans.TotalLength != plData.Length + 2)
                        {
                            //package wrong length
                            continue;
                        }

                        ans.Unpack(plData);
                        reader.Advance(plData.Length + 2);

                        if (!hasext)
                        {
                            consumed = reader.Position;
                            return true;
                        }

                        // We have extended data to finish reading
                        if (extlen == 0)
                        {
                            consumed = reader.Position;
                            return true;
                        }

                        // Extended data plus its four-byte checksum must be fully buffered;
                        // otherwise more bytes are needed.
                        if (reader.Remaining < extlen + 4)
                            return false;

                        // The cast assumes a type that accepts extended data; a flagged packet of
                        // another type throws.
                        var anse = (CynotoAnsBaseExt)ans;
                        anse.ExtData = new byte[extlen];

                        // We might be mislabeled; validate the rest.
                        if (!reader.TryCopyTo(anse.ExtData))
                            return false;
                        reader.Advance(anse.ExtData.Length);
                        // Extended data uses a separate Fletcher-32 from zero seeds. A mismatch
                        // drops this candidate, and the scan goes on after its delimiter.
                        var computed = CRC.Fletcher32(anse.ExtData, 0, 0);
                        TryReadUint32(ref reader, out var extCrc);
                        if (extCrc == computed)
                        {
                            consumed = reader.Position;
                            return true;
                        }
                        // CRC invalid
                        reader = new SequenceReader<byte>(sequence.Slice(plausibleIndexAfterDelim));
                        continue;
                    }
                    reader = new SequenceReader<byte>(sequence.Slice(plausibleIndexAfterDelim));
                }
            }
        }

        consumed = reader.Position;
        ans = null;
        return false; // Out of data, more bytes needed
    }

    /// <summary>
    /// This reads little-endian byte by byte, so it works across segment boundaries.
    /// </summary>
    public static bool TryReadUint16(ref SequenceReader<byte> reader, out ushort value)
    {
        value = 0;
        if (!reader.TryRead(out var a)) return false;
        if (!reader.TryRead(out var b)) return false;
        value = (ushort)(a | (b << 8));
        return true;
    }

    public static bool TryReadUint32(ref SequenceReader<byte> reader, out uint value)
    {
        value = 0;
        // The fast path is taken only when all four bytes lie in the current segment.
        if (reader.UnreadSpan.Length >= 4)
        {
            // fast path for data in buffer
            value = reader.UnreadSpan.GetUInt32();
            reader.Advance(4);
            return true;
        }

        if (!reader.TryRead(out var a)) return false;
        if (!reader.TryRead(out var b)) return false;
        if (!reader.TryRead(out var c)) return false;
        if (!reader.TryRead(out var d)) return false;
        value = (uint)(a | (b << 8) | (c << 16) | (d << 24));

        return true;
    }

    public abstract CynotoPktBase FromCmd(ushort cmd);
}
