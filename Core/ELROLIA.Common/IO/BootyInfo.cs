using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using Google.Protobuf;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO;

/// <summary>
/// What one CPU's booty bootloader reports: its unit info (software ID, bootloader hash, serial
/// number), its firmware info (version, firmware hash) and its bootloader interface.
/// </summary>
public class BootyInfo(byte[] unitInfo, byte[] firmwareInfo, byte[] bootloaderInterface)
{
    public BootyUnitInfo UnitInfo { get; } = new(unitInfo);
    public FirmwareInfo FirmwareInfo { get; } = new(firmwareInfo);
    public BootloaderInterface BootloaderInterface { get; } = new(bootloaderInterface);

    public JTSoftwareID SoftwareID => new(UnitInfo.Header.src_major_id, UnitInfo.Header.src_minor_id);
    public JTSoftwareVersion FirmwareVersion => new(SoftwareID, new JTVersion(FirmwareInfo.version_major, FirmwareInfo.version_pre));
    public SerialNumber SerialNumber => UnitInfo.SerialNumber;

    /// <summary>
    /// The 8-byte hashes, as the MBD parts carry them in DataHash.
    /// </summary>
    public ByteString FirmwareHash => ByteString.CopyFrom(FirmwareInfo.fw_hash.Segment.Span);
    public ByteString BootloaderHash => ByteString.CopyFrom(UnitInfo.Header.bl_hash.Segment.Span);

    /// <summary>
    /// True when the MBD's main firmware or small bootloader differs from what the CPU runs.
    /// </summary>
    public bool NeedUpdate(MbdFile mbd) => mbd.NeedUpdateMainFirmware(this) || mbd.NeedUpdateSmallBootloader(this);
}

/// <summary>
/// The unit info block: its header, and the serial number that only type 2 blocks carry.
/// </summary>
public class BootyUnitInfo(byte[] data)
{
    public UnitInfoHeader Header { get; } = new(data);

    public SerialNumber SerialNumber => Header.unit_info_type == 2
        ? SerialNumber.FromActual(new UnitInfoType2(data).serial_nr)
        : SerialNumber.Zero;
}
