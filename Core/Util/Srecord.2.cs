/*
 * Parses one S-record text line into its type, start address and payload, and rejects a bad type,
 * checksum or count with ArgumentException. The constructor reads the two-character type,
 * hex-decodes the rest, checks the checksum and then the count, picks the address width for the
 * type and slices out the data. The original text is kept for ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Util
{
    public class Srecord
    {
        private readonly Dictionary<SrecordType, int> _addressSizes;

        public string String { get; }

        public bool IsDataRecord
        {
            get
            {
                switch (Type)
                {
                    case SrecordType.S1:
                    case SrecordType.S2:
                    case SrecordType.S3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        SrecordType Type { get; }

        public uint Address { get; }

        /// <summary>
        /// Exclusive end: a record at 0x1000 with 16 data bytes ends at 0x1010.
        /// </summary>
        public uint EndAddress => (uint) (Address + Data.Length);

        public byte[] Data { get; }

        public byte[] GetBytes()
        {
            return Data;
        }

        public Srecord(string record)
        {
            if (record == null) throw new ArgumentNullException(nameof(record));

            _addressSizes = new Dictionary<SrecordType, int>
                            {
                                {SrecordType.S0, 2},
                                {SrecordType.S1, 2},
                                {SrecordType.S2, 3},
                                {SrecordType.S3, 4},
                                {SrecordType.S5, 2},
                                {SrecordType.S6, 3},
                                {SrecordType.S7, 4},
                                {SrecordType.S8, 3},
                                {SrecordType.S9, 2}
                            };

            if (string.IsNullOrWhiteSpace(record))
            {
                throw new ArgumentException();
            }

            var typeString = record.Substring(0, 2);
            if (!Enum.TryParse(typeString, out SrecordType type))
            {
                throw new ArgumentException($"Invalid type {typeString}.");
            }

            Type = type;

            String = record;

            var bytes = (record.Substring(2, record.Length - 2)).HexToBin();

            // The checksum is the low byte of the ones' complement of the sum of all bytes but the
            // last. For example, count 0x03 plus address 0x0000 sums to 3, and ~3 as a byte is
            // 0xFC.
            var sum = bytes.Take(bytes.Length - 1);
            var checksum = (byte) ~sum.Sum(x => x);
            if (checksum != bytes.Last())
            {
                throw new ArgumentException("Invalid checksum.");
            }

            // The count byte must equal the number of address, data and checksum bytes after it.
            if (bytes[0] != bytes.Length - 1)
            {
                throw new ArgumentException("Invalid length.");
            }

            var addressSize = _addressSizes[type];

            var addressBytes = new byte[4];
            // The big-endian address is reversed into the low end of a zeroed four-byte buffer, so
            // 2- and 3-byte addresses get zero high bytes.
            bytes[1..(1 + addressSize)].Reverse().ToArray().CopyTo(addressBytes, 0);

            Address = addressBytes.GetUInt32(0);

            // Types S0 to S3 keep the bytes between the address and the checksum. S0 counts here
            // even though IsDataRecord excludes it, and the other types get an empty Data.
            if (type <= SrecordType.S3)
            {
                var dataStart = 1 + addressSize;
                Data = bytes[dataStart..^1];
            }
            else
            {
                Data = Array.Empty<byte>();
            }
        }

        public override string ToString()
        {
            return String;
        }

        enum SrecordType
        {
            S0 = 0,
            S1 = 1,
            S2 = 2,
            S3 = 3,
            S5 = 5,
            S6 = 6,
            S7 = 7,
            S8 = 8,
            S9 = 9
        }
    }
}
