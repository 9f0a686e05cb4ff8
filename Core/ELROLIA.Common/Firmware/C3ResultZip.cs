/*
 * Loads a result zip entirely into memory, parses its "result.pb" manifest into C3TopLevelOutput,
 * and opens the logic entry for each node and CPU as an MbdFile. Both constructors copy the source
 * into a private MemoryStream, rewind it, open a ZipArchive over it and then read the manifest, so
 * a zip without "result.pb" fails construction with FormatException. The hash properties come from
 * the manifest's LogicSha, not from hashing the archive. Dispose closes the archive, then the
 * stream.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ELROLIA.Common.Protos.C3;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Firmware;

public class C3ResultZip : IDisposable
{
    readonly ZipArchive _archive;
    readonly MemoryStream _ms;

    public string FileName { get; }
    public Stream Stream => _ms;

    public Google.Protobuf.ByteString Sha256 { get; }
    /// <summary>
    /// Both hashes read the leading bytes of the manifest's SHA.
    /// </summary>
    public uint LogicHash => Sha256.GetUInt32(0);
    public ulong LogicHash64 => Sha256.Span.GetUInt64();
    public C3TopLevelOutput LogicInfo { get; }
    public int NumNodes { get; }

    public C3ResultZip(Stream stream)
    {
        _ms = new MemoryStream();
        stream.CopyTo(_ms);
        // Rewinds the copy so the archive reads it from the start.
        _ms.Seek(0, SeekOrigin.Begin);
        _archive = new ZipArchive(_ms);
        LogicInfo = GetManifest();
        NumNodes = LogicInfo.Nodes.Count;
        Sha256 = LogicInfo.LogicSha;
    }

    public C3ResultZip(string fileName)
    {
        FileName = fileName;
        // The file is closed when the constructor ends, because the archive then works only on the
        // in-memory copy.
        using var fs = File.OpenRead(fileName);
        _ms = new MemoryStream();
        fs.CopyTo(_ms);
        _ms.Seek(0, SeekOrigin.Begin);
        _archive = new ZipArchive(_ms);
        LogicInfo = GetManifest();
        NumNodes = LogicInfo.Nodes.Count;
        Sha256 = LogicInfo.LogicSha;
    }

    public void Dispose()
    {
        _archive.Dispose();
        _ms.Dispose();
    }

    public C3TopLevelOutput GetManifest()
    {
        var pbName = @"result.pb";
        if (!_archive.EntryExists(pbName))
            throw new FormatException("Missing PB from zip!");
        using var f = _archive.GetEntry(pbName)!.Open();
        return C3TopLevelOutput.Parser.ParseFrom(f);
    }

    public MbdFile GetMbd(int nodeIndex, int cpu)
    {
        using var s = GetEntry(nodeIndex, cpu).Open();
        return new MbdFile(s);
    }

    public ZipArchiveEntry GetEntry(int nodeIndex, int cpu)
    {
        string entryName;
        if (cpu == 1)
            entryName = LogicInfo.Nodes.Single(n => n.NodeIdx == nodeIndex).Cpu1.ZipLogicName;
        else if (cpu == 2)
            entryName = LogicInfo.Nodes.Single(n => n.NodeIdx == nodeIndex).Cpu2.ZipLogicName;
        else
            throw new ArgumentOutOfRangeException(nameof(cpu));

        if (!_archive.EntryExists(entryName))
            throw new ArgumentException($@"Zip entry {entryName} does not exist.");
        return _archive.GetEntry(entryName)!;
    }

    /// <summary>
    /// Only checks that the file exists, so a file that is present but malformed still throws.
    /// </summary>
    public static bool TryLoad(string zipFileName, out C3ResultZip? result)
    {
        result = null;
        if (!File.Exists(zipFileName))
            return false;
        result = new C3ResultZip(zipFileName);
        return true;
    }

    public static C3ResultZip Load(string file)
    {
        return new C3ResultZip(file);
    }

    /// <summary>
    /// Opens the cpu1 and cpu2 entries for the node and copies the SHA bytes, and always returns a
    /// value.
    /// </summary>
    public (MbdFile cpu1, MbdFile cpu2, byte[] sha)? GetLogic(int txNodeNodeIndex)
    {
        return (GetMbd(txNodeNodeIndex, 1), GetMbd(txNodeNodeIndex, 2), Sha256.ToByteArray());
    }
}
