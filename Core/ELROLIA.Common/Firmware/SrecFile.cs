using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;
using static Util.StringConversions;

namespace ELROLIA.Common.Firmware
{
    public class SrecFile
    {
        /// <summary>
        /// Create from file.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static SrecFile FromFile(string file)
        {
            return new SrecFile(file);
        }

        /// <summary>
        /// Create from stream, leaving the stream open.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static SrecFile FromStream(System.IO.Stream stream)
        {
            return new SrecFile(stream, true);
        }

        /// <summary>
        /// Construct from file.
        /// </summary>
        /// <param name="fileName"></param>
        public SrecFile(string fileName) : this(File.OpenRead(fileName), false)
        {
        }

        /// <summary>
        /// SREC records.
        /// </summary>
        private readonly List<SRecord> _records = [];

        /// <summary>
        /// Construct from file stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="leaveOpen"></param>
        public SrecFile(System.IO.Stream stream, bool leaveOpen = true)
        {
            // Only file streams carry a name; other streams leave FileName null.
            if (stream is FileStream fileStream)
            {
                FileName = fileStream.Name;
            }
            StreamReader sr = new(stream);
            while (true)
            {
                var record = sr.ReadLine();
                if (record == null)
                {
                    break;
                }
                _records.Add(new SRecord(record));
            }
            // Min throws on a file with no data records.
            StartAddress = Records.Where(x => x.IsDataRecord).Select(x => x.Address).Min();
            // Includes terminating records, whose Data is empty, so their address can raise
            // EndAddress beyond the data.
            EndAddress = Records.Select(x => x.EndAddress).Max();
            // The first record is taken as the header, whatever its type.
            Header = Encoding.ASCII.GetString(_records.First().Data);
            if (!leaveOpen)
            {
                stream.Dispose();
            }
        }

        public SrecFile(IEnumerable<string> records)
        {
            _records.AddRange(records.Select(@record => new SRecord(@record)));
            StartAddress = Records.Where(x => x.IsDataRecord).Select(x => x.Address).Min();
            EndAddress = Records.Select(x => x.EndAddress).Max();
            Header = Encoding.ASCII.GetString(_records.First().Data);
        }

        /// <summary>
        /// File name this was read from. May be null.
        /// </summary>
        public string? FileName { get; }

        /// <summary>
        /// All SRec records, Data and terminating.
        /// </summary>
        public IEnumerable<SRecord> Records => _records.AsReadOnly();

        /// <summary>
        /// Header string. This is what version/commit ID/hash is.
        /// </summary>
        public string Header { get; }

        /// <summary>
        /// Start address of app.
        /// </summary>
        public uint StartAddress { get; }

        /// <summary>
        /// End address of app.
        /// </summary>
        public uint EndAddress { get; }

        /// <summary>
        /// Length of app. Unaligned.
        /// </summary>
        public uint Length => EndAddress - StartAddress;

        /// <summary>
        /// length of app (4-byte aligned).
        /// </summary>
        public uint LengthAligned => (Length + 3) & 0xFFFF_FFFC;

        /// <summary>
        /// Current app binary in memory. Unaligned.
        /// </summary>
        private byte[]? _binary;

        /// <summary>
        /// Get whole application binary.
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            if (_binary != null)
            {
                return _binary;
            }
            uint start = StartAddress;
            // Addresses below StartAddress or past EndAddress would make CopyTo throw; gaps
            // between records stay 0xFF.
            byte[] buffer = new byte[Length];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = 0xff;
            }
            foreach (var srecord in _records.Where(x => x.IsDataRecord))
            {
                srecord.Data.CopyTo(buffer, srecord.Address - start);
            }
            _binary = buffer;
            return _binary;
        }
    }

    /// <summary>
    /// SRec single record.
    /// </summary>
    public class SRecord
    {
        /// <summary>
        /// Address sizes of various records.
        /// </summary>
        private readonly Dictionary<SRecordType, int> _addressSizes = new()
        {
            {SRecordType.S0, 2}, {SRecordType.S1, 2}, {SRecordType.S2, 3}, {SRecordType.S3, 4}, {SRecordType.S5, 2},
            {SRecordType.S6, 3}, {SRecordType.S7, 4}, {SRecordType.S8, 3}, {SRecordType.S9, 2}
        };

        /// <summary>
        /// Construct per record string in srec file.
        /// </summary>
        /// <param name="record"></param>
        /// <exception cref="ArgumentException"></exception>
        public SRecord(string @record)
        {
            if (string.IsNullOrWhiteSpace(@record))
            {
                throw new ArgumentException();
            }
            string type = @record[..2];
            if (!Enum.TryParse<SRecordType>(type, out var theType))
            {
                throw new ArgumentException($@"Invalid type {type}.");
            }
            Type = theType;
            String = @record;
            var hexText = @record[2..];
            var full = hexText.HexToBin();
            // The S-record checksum is the ones' complement of the low byte of the sum of the
            // count, address and data bytes.
            if ((byte)(~full.Take(full.Length - 1).Sum(x => x)) != full.Last())
            {
                throw new ArgumentException(@"Invalid checksum.");
            }
            // The count byte counts every byte after itself, including the checksum.
            if (full[0] != (full.Length - 1))
            {
                throw new ArgumentException(@"Invalid length.");
            }
            var addressSize = _addressSizes[theType];
            byte[] buffer = new byte[4];
            // Addresses are big endian in the record; reversing them into a zeroed 4 byte buffer
            // gives a little endian uint whatever the address width.
            full[1..(1 + addressSize)].Reverse().ToArray().CopyTo(buffer, 0);
            uint address = buffer.GetUInt32();
            Address = address;
            // S0 through S3 keep their payload, so the S0 header text reaches Data too;
            // IsDataRecord still excludes S0.
            if (theType <= SRecordType.S3)
            {
                int start = 1 + addressSize;
                int end = 1;
                Data = full[start..^end];
            }
            else
            {
                Data = [];
            }
        }

        /// <summary>
        /// String of record.
        /// </summary>
        public string String { get; }

        /// <summary>
        /// Return true if a data (non terminating) record.
        /// </summary>
        public bool IsDataRecord => Type is SRecordType.S1 or SRecordType.S2 or SRecordType.S3;

        /// <summary>
        /// Record type (S1, S2, S3, S7, S8, S9 et al).
        /// </summary>
        private SRecordType Type { get; }

        /// <summary>
        /// Start address of data.
        /// </summary>
        public uint Address { get; }

        /// <summary>
        /// End address of this record.
        /// </summary>
        public uint EndAddress => (uint)(Address + Data.Length);

        /// <summary>
        /// Data for this record.
        /// </summary>
        public byte[] Data { get; }

        /// <summary>
        /// Returns binary form of this record.
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            return Data;
        }

        /// <summary>
        /// Returns string form of this record.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return String;
        }

        /// <summary>
        /// Record type enumeration.
        /// </summary>
        private enum SRecordType
        {
            S0 = 0, S1 = 1, S2 = 2, S3 = 3, S5 = 5, S6 = 6, S7 = 7, S8 = 8, S9 = 9
        };
    }
}
