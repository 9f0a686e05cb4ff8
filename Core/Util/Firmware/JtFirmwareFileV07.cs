/*
 * Loads a firmware image from an S-record file into a flat byte array, finds its product
 * description table near the start, derives the software version from it and checks the program
 * CRC stored there. The public constructor and FromFile do the same work; FromFile and Clone
 * assign the init-only properties through a private blank constructor. The production data block,
 * located by its magic word in the first 400 bytes, can be read out or overwritten in place in
 * Binary, so any later read of Binary sees the patch.
 */
using System.Buffers.Binary;
using System.Text;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using Util.Garvevex.main_cmds;

namespace Util.Firmware;

public class JtFirmwareFileV07
{
    /// <summary>
    /// Magic word that starts the production data block and is searched for by
    /// GetProductionDataStartIndex.
    /// </summary>
    public const uint ProductionDataMagic0xF437C2E6 = 0xF437C2E6;

    private readonly byte[] _binary;

    public JtFirmwareFileV07(SrecFile srec)
    {
        FileName = srec.FileName;
        Binary = srec.GetBytes();
        FileStartAddress = srec.StartAddress;
        FileEndAddress = srec.EndAddress;

        (DescrTable, DescrTableIndex) = ExtractDescrTable(Binary);

        SoftwareVersion = new JTSoftwareVersion(
            new JTSoftwareID(DescrTable.header.sw_major_id, DescrTable.header.sw_minor_id),
            new JTVersion(DescrTable.header.sw_version[0], DescrTable.header.sw_version[1])
        );

        // The CRC skips the 112-byte table (7 × 16) and the production data that follows it.
        // Example: table at index 8 with production_data_size 24 gives a CRC over bytes from 144
        // to the end.
        var offset = 7 * 16 + DescrTable.header.production_data_size;

        var crc = CRC.CRC32(Binary[(DescrTableIndex + offset)..]);
        if (crc != DescrTable.total_prg_crc)
        {
            throw new CynotoFirmwareFileException(
                $"The crc of firmware {SoftwareVersion} is wrong! " +
                $"Calculated: {crc:x8}, but was {DescrTable.total_prg_crc:x8}");
        }
    }

    /// <summary>
    /// Placeholder values only; FromFile and Clone replace them all through object initializers.
    /// </summary>
    private JtFirmwareFileV07()
    {
        _binary = [];
        DescrTable = new ProductDescrTableV01();
    }

    public static JtFirmwareFileV07 FromFile(SrecFile srec)
    {
        var fileName = srec.FileName;
        var binary = srec.GetBytes();
        var fileStartAddress = srec.StartAddress;
        var fileEndAddress = srec.EndAddress;

        var (descrTable, descrTableIndex) = ExtractDescrTable(binary);

        var swVersion = new JTSoftwareVersion(
            new JTSoftwareID(descrTable.header.sw_major_id, descrTable.header.sw_minor_id),
            new JTVersion(descrTable.header.sw_version[0], descrTable.header.sw_version[1])
        );

        var offset = 7 * 16 + descrTable.header.production_data_size;

        var crc = CRC.CRC32(binary[(descrTableIndex + offset)..]);
        if (crc != descrTable.total_prg_crc)
        {
            throw new CynotoFirmwareFileException(
                $"The crc of firmware {swVersion} is wrong! " +
                $"Calculated: {crc:x8}, but was {descrTable.total_prg_crc:x8}");
        }

        return new JtFirmwareFileV07()
        {
            Binary = binary,
            FileStartAddress = fileStartAddress,
            FileEndAddress = fileEndAddress,
            DescrTable = descrTable,
            DescrTableIndex = descrTableIndex,
            FileName = fileName,
            SoftwareVersion = swVersion
        };
    }

    public static JtFirmwareFileV07 FromFile(string file) => FromFile(SrecFile.FromFile(file));

    public void PatchProdData(ProductionDataType0xF437C2E6 newPd)
    {
        // Magic, size and CRC are forced before writing, so a later search still finds the block
        // and the CRC covers the final field values.
        newPd.header.magic = ProductionDataMagic0xF437C2E6;
        newPd.header.pd_size = 24;
        // CRC32 covers all bytes of the block except the last four.
        newPd.crc = CRC.CRC32(newPd.ToArray()[..^4]);
        // Writes into Binary itself; use Clone first to keep the unpatched image.
        newPd.ToArray().CopyTo(Binary, GetProductionDataStartIndex(Binary));
    }

    public ProductionDataType0xF437C2E6 ExtractProductionData()
    {
        var index = GetProductionDataStartIndex(Binary);
        // Production data is taken to be 24 bytes long, the same size PatchProdData writes.
        return new ProductionDataType0xF437C2E6(Binary[index..(index + 24)], 0);
    }

    public static ProductionDataType0xF437C2E6 ExtractProductionData(byte[] raw)
    {
        var index = GetProductionDataStartIndex(raw);
        // The slice is a copy, so the returned struct does not alias the caller's array.
        raw = raw[index..(index + 24)];
        return new ProductionDataType0xF437C2E6(raw, 0);
    }

    /// <summary>
    /// Checks only 4-byte-aligned offsets 0, 4, …, 396 and returns the first match.
    /// </summary>
    public static int GetProductionDataStartIndex(byte[] raw)
    {
        var magic = ByteConversions.GetBytes(ProductionDataMagic0xF437C2E6);
        for (int i = 0; i < 400; i += 4)
            if (raw[i..(i + 4)].SequenceEqual(magic))
                return i;
        throw new InvalidOperationException("Failed to find pd start index.");
    }

    public static JtFirmwareFileV07 FromStream(Stream stream) => new JtFirmwareFileV07(new SrecFile(stream, true));

    /// <summary>
    /// Scans 4-byte-aligned offsets 0 through 100 for the table's marker word; offset 104 is never
    /// tried. The table is read as 112 bytes starting at the match.
    /// </summary>
    private static (ProductDescrTableV01 descrTable, int index) ExtractDescrTable(byte[] binary)
    {
        int index = 0;
        while (binary.GetUInt32(index) != 0x6F03EC89)
        {
            index += 4;
            if (index > 100)
            {
                throw new CynotoFirmwareFileException("No Descr table in first 100 of firmware.");
            }
        }

        return (new ProductDescrTableV01(binary[index..(index + 112)], 0), index);
    }

    /// <summary>
    /// Both the image and the table bytes are copied, so patching the clone leaves this instance
    /// untouched.
    /// </summary>
    public JtFirmwareFileV07 Clone() =>
        new JtFirmwareFileV07()
        {
            Binary = Binary.ToArray(),
            FileStartAddress = FileStartAddress,
            FileEndAddress = FileEndAddress,
            DescrTable = new ProductDescrTableV01(DescrTable.Underlying.ToArray(), 0),
            DescrTableIndex = DescrTableIndex,
            FileName = FileName,
            SoftwareVersion = SoftwareVersion
        };

    public byte[] Binary { get => _binary ?? throw new InvalidOperationException(); private init => _binary = value; }
    public string FileName { get; private init; }
    public uint FileStartAddress { get; private init; }
    public uint FileEndAddress { get; private init; }
    public JTSoftwareVersion SoftwareVersion { get; private init; }
    public int DescrTableIndex { get; private init; }
    public ProductDescrTableV01 DescrTable { get => field ?? throw new InvalidOperationException(); private init; }

    public uint Length => FileEndAddress - FileStartAddress;
    /// <summary>
    /// Rounds the length up to a multiple of 4: 13 gives 16, 16 stays 16.
    /// </summary>
    public uint LengthAligned => (Length + 3) & 0xfffffffc;

    public int Cpu => DescrTable.my_cpu_nr;

    public JTSoftwareID SoftwareId => SoftwareVersion.ID;
}
