/*
 * Reads S-record text, one record per line, into a list of Srecord objects and derives the address
 * span of the image from them. Both constructors fill the record list first and only then compute
 * StartAddress, EndAddress and the header, because all three are read from that list. GetBytes
 * later flattens the data records into one buffer over that span and caches it for later calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Util;

public class SrecFile
{
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private readonly string _header;

    /// <summary>
    /// Holds the parsed records in input order; the first one supplies the header text.
    /// </summary>
    private readonly List<Srecord> _records;
    /// <summary>
    /// Cached result of GetBytes; stays null until the first call builds it.
    /// </summary>
    private byte[]? _binary;

    public IEnumerable<Srecord> Records => _records.AsReadOnly() ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Util.Srecord> Util.SrecFile::Records()' is null.");

    public string Header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.SrecFile::Header()' is null.");
    
    public uint StartAddress { get; }

    public uint EndAddress { get; }

    public uint Length => EndAddress - StartAddress;

    /// <summary>
    /// Length rounded up to a multiple of four: a span of 5 bytes gives (5 + 3) &amp; ~3 = 8, while
    /// a span of 8 stays 8.
    /// </summary>
    public uint LengthAligned => ( EndAddress - StartAddress + 3 ) & ~3U;

    /// <summary>
    /// Loads a SREC file from a path
    /// </summary>
    /// <param name="file">The path of the file</param>
    static public SrecFile FromFile(string @file)
    {
        return new SrecFile(File.ReadAllLines(@file ?? throw new System.ArgumentNullException("file", "[NullGuard] file is null.")))
            ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'Util.SrecFile Util.SrecFile::FromFile(System.String)' is null.");
    }

    /// <summary>
    /// Loads a SREC file
    /// </summary>
    /// <param name="stream">The stream to sread</param>
    /// <param name="leaveOpen">Whether the stream stays open after loading</param>
    public SrecFile(Stream stream, bool leaveOpen = true)
    {
        if (stream is null) throw new System.ArgumentNullException("stream", "[NullGuard] stream is null.");
        _records = new List<Srecord>();

        var reader = new StreamReader(stream);
        // Each line becomes one Srecord until ReadLine returns null at the end of the stream.
        while (true)
        {
            var line = reader.ReadLine();
            if (line is null)
                break;

            _records.Add(new Srecord(line));
        }

        // Only data records set the start, but the end is the highest EndAddress over all records.
        // With no data records, Min has an empty sequence and throws InvalidOperationException.
        StartAddress = this.Records.Where(x => x.IsDataRecord).Min(x => x.Address);
        EndAddress = this.Records.Max(x => x.EndAddress);
        // The header is the ASCII decoding of the first record's data, whatever kind of record
        // that is.
        _header = Encoding.ASCII.GetString(_records.First().Data);
        
        // The stream is disposed only when leaveOpen is false, and only after all lines have been
        // read.
        if (!leaveOpen)
            stream.Dispose();
    }

    /// <summary>
    /// Loads a SREC file
    /// </summary>
    /// <param name="records">A enumerable of SREC records</param>
    public SrecFile(IEnumerable<string> records)
    {
        if (records is null) throw new System.ArgumentNullException("records", "[NullGuard] records is null.");
        _records = new List<Srecord>();
        _records.AddRange(records.Select(record => new Srecord(record)));
        // Same derivation as the stream constructor, applied to the supplied lines.
        StartAddress = this.Records.Where(x => x.IsDataRecord).Min(x => x.Address);
        EndAddress = this.Records.Max(x => x.EndAddress);
        _header = Encoding.ASCII.GetString(_records.First().Data);
    }

    /// <summary>
    /// Gets the binary form of the SREC file
    /// </summary>
    public byte[] GetBytes()
    {
        // After the first call the cached array itself is returned, so every caller shares one
        // instance.
        if (_binary != null)
            return _binary ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Util.SrecFile::GetBytes()' is null.");

        var startAddress = this.StartAddress;
        var bytes = new byte[this.Length];

        // Bytes that no data record covers keep the value 0xff.
        for (var i = 0; i < bytes.Length; i++)
            bytes[i] = 0xff;

        foreach (var record in this.Records.Where(x => x.IsDataRecord))
            record.Data.CopyTo(bytes, record.Address - startAddress);

        return _binary = bytes ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Util.SrecFile::GetBytes()' is null.");
    }

}
