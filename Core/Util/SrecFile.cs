/*
 * Loads S-record text lines and flattens their data into one contiguous byte array. Each line
 * becomes one Srecord, and the constructors derive the address span from the parsed records. The
 * header text comes from the first record's data. GetBytes lays every data record into a buffer
 * covering that span and caches it, so later calls return the same array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Util;

public partial class SrecFile
{
    private byte[]? _binary;
    private readonly List<Srecord> _records;
    private readonly string? _header;

    public string? FileName { get; }

    public IEnumerable<Srecord> Records
    {
        get => _records.AsReadOnly()!;
    }

    public string Header
    {
        get => _header!;
    }

    public uint StartAddress { get; }

    public uint EndAddress { get; }

    public uint Length
    {
        get
        {
            return EndAddress - StartAddress;
        }
    }

    public uint LengthAligned
    {
        get
        {
            // Rounds the span up to a multiple of four: 0x100 to 0x10A gives 10, and (10 + 3) & ~3
            // gives 12.
            return (EndAddress - StartAddress + 3) & ~0x03u;
        }
    }

    public static SrecFile FromFile(string file)
    {
        ArgumentNullException.ThrowIfNull(file);

        // leaveOpen false makes the constructor dispose the stream opened here.
        return new SrecFile(File.OpenRead(file), leaveOpen: false)!;
    }

    public static SrecFile FromStream(Stream stream)
    {
        ArgumentNullException.ThrowIfNull(stream);

        return new SrecFile(stream)!;
    }

    public SrecFile(Stream stream, bool leaveOpen = true)
    {
        ArgumentNullException.ThrowIfNull(stream);

        _records = new List<Srecord>();

        if (stream is FileStream fileStream)
        {
            FileName = fileStream.Name;
        }

        var reader = new StreamReader(stream);

        while (true)
        {
            var line = reader.ReadLine();
            // Every line, blank ones included, is parsed, and a blank line makes Srecord throw
            // ArgumentException.
            if (line == null)
            {
                break;
            }

            _records.Add(new Srecord(line));
        }

        // Min throws InvalidOperationException when no S1, S2 or S3 record exists, so the input
        // needs at least one data record.
        StartAddress = Records.Where(x => x.IsDataRecord).Min(x => x.Address);
        EndAddress = Records.Max(x => x.EndAddress);
        _header = Encoding.ASCII.GetString(_records.First().Data);

        if (!leaveOpen)
        {
            stream.Dispose();
        }
    }

    public SrecFile(IEnumerable<string> records)
    {
        ArgumentNullException.ThrowIfNull(records);

        _records = new List<Srecord>();
        _records.AddRange(records.Select((record) => new Srecord(record)));

        StartAddress = Records.Where(x => x.IsDataRecord).Min(x => x.Address);
        EndAddress = Records.Max(x => x.EndAddress);
        _header = Encoding.ASCII.GetString(_records.First().Data);
    }

    public byte[] GetBytes()
    {
        if (_binary != null)
        {
            return _binary!;
        }

        uint startAddress = StartAddress;
        uint size = Length;
        var ret = new byte[size];
        for (int i = 0; i < ret.Length; i++)
        {
            // Gaps that no record covers keep the value 0xFF.
            ret[i] = 255;
        }

        foreach (var entry in _records.Where(x => x.IsDataRecord))
        {
            // Records are copied in file order, so where two overlap the later one overwrites the
            // earlier.
            entry.Data.CopyTo(ret, entry.Address - startAddress);
        }

        return _binary = ret;
    }
}
