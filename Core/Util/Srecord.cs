/*
 * Parses one S-record text line, checks its checksum and byte count, and exposes its type, load
 * address and payload. S1–S3 are data records, and S0 keeps its bytes too, which SrecFile decodes
 * as the header. S5–S9 get an empty payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Util;

public class Srecord
{
    private enum SrecordType
    {
        S0,
        S1,
        S2,
        S3,
        S5 = 5,
        S6,
        S7,
        S8,
        S9,
    }

    /// <summary>
    /// Gives the size in bytes of the address field for each record type. Because S5 is set to 5,
    /// each member's value matches its digit, which the later "&lt;= 3" test relies on.
    /// </summary>
    private readonly Dictionary<SrecordType, int> _addressSizes = new Dictionary<SrecordType, int>()
    {
        { SrecordType.S0, 2 },
        { SrecordType.S1, 2 },
        { SrecordType.S2, 3 },
        { SrecordType.S3, 4 },
        { SrecordType.S5, 2 },
        { SrecordType.S6, 3 },
        { SrecordType.S7, 4 },
        { SrecordType.S8, 3 },
        { SrecordType.S9, 2 },
    };

    private readonly string? _string;
    private readonly byte[]? _bytes;

    public string String
    {
        get => _string!;
    }

    public bool IsDataRecord
    {
        get
        {
            return Type switch
            {
                SrecordType.S1
                or SrecordType.S2
                or SrecordType.S3
                    => true,
                _ => false,
            };
        }
    }

    private SrecordType Type { get; }

    public uint Address { get; }

    public uint EndAddress
    {
        get
        {
            return (uint)(Address + Data.Length);
        }
    }

    public byte[] Data
    {
        get => _bytes!;
    }

    public byte[] GetBytes()
    {
        return Data!;
    }

    public Srecord(string record)
    {
        ArgumentNullException.ThrowIfNull(record);

        if (string.IsNullOrWhiteSpace(record))
        {
            throw new ArgumentException();
        }

        // A line shorter than two characters makes this range throw ArgumentOutOfRangeException.
        string typeString = record[0..2];

        if (!Enum.TryParse(typeString, out SrecordType type))
        {
            throw new ArgumentException($"Invalid type {typeString}.");
        }

        Type = type;
        _string = record;

        byte[] entry = record[2..^0].HexToBin();

        // The last byte must equal the low byte of the one's complement of the sum of the other
        // bytes: for S9030000FC the bytes 03 00 00 sum to 3, and ~3 ends in FC.
        if (((byte)~entry.Take(entry.Length - 1).Sum(x => x)) != entry.Last())
        {
            throw new ArgumentException("Invalid checksum.");
        }

        // The count byte covers every byte after itself: the address, the data and the checksum.
        if (entry[0] != (entry.Length - 1))
        {
            throw new ArgumentException("Invalid length.");
        }

        int addressSize = _addressSizes[type];

        var addressBytes = new byte[] { 0, 0, 0, 0 };

        // The address field is big-endian, so reversing it puts its least significant byte first
        // in the four-byte buffer. This zero-pads 2- and 3-byte addresses.
        entry[1..(addressSize + 1)].Reverse().ToArray().CopyTo(addressBytes, 0);

        Address = ByteArrayExtensions.GetUInt32(addressBytes, 0);

        if (((byte)type) <= 3)
        {
            int dataStart = 1 + addressSize;

            // The payload sits between the address field and the trailing checksum byte.
            _bytes = entry[dataStart..^1];
        }
        else
        {
            _bytes = Array.Empty<byte>();
        }
    }

    public override string ToString()
    {
        return String!;
    }
}
