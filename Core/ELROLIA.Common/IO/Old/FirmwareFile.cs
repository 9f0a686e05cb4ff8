/*
 * Holds a firmware image as bytes, together with its software version, source path and start
 * address. An image comes from an S-record stream, from a file whose name without extension is
 * parsed as the version, or from ready-made bytes. Size, aligned size and CRC32 checksum are
 * recomputed from Data on each access.
 */
using System.Diagnostics;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using CRC = Util.CRC;

namespace ELROLIA.Common.IO.Old;

[DebuggerDisplay("{FirmwareVersion}")]
public class FirmwareFile
{
    public JTSoftwareVersion FirmwareVersion { get; }

    public byte[] Data { get; }

    public int Size => Data.Length;

    /// <summary>
    /// Rounds the length up to a multiple of 4: 13 bytes give 16, and 16 stays 16.
    /// </summary>
    public uint SizeAligned => (uint)((Data.Length + 3) & 0xFFFF_FFFC);

    public string OriginalSourcePath { get; }

    public uint Checksum => CRC.CRC32(Data);
    public uint StartAddress { get; }

    public FirmwareFile(string srcID, Stream stream)
    {
        var file = new SrecFile(stream, true);
        Data = file.GetBytes();
        StartAddress = file.StartAddress;
        OriginalSourcePath = null;
        FirmwareVersion = new JTSoftwareVersion(srcID);
    }

    public FirmwareFile(string fileName) : this(Path.GetFileNameWithoutExtension(fileName), File.OpenRead(fileName))
    {
        // Runs after the chained constructor has stored null, so file-based images keep their
        // path.
        OriginalSourcePath = fileName;
    }

    public FirmwareFile(JTSoftwareVersion firmwareVersion, string originalSourcePath, byte[] data)
    {
        FirmwareVersion = firmwareVersion;
        OriginalSourcePath = originalSourcePath;
        Data = data;
    }
}
