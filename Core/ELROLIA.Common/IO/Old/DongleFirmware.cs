/*
 * Wraps a FirmwareFile as dongle firmware and passes through its data and version; construction
 * throws ArgumentException unless the file's software ID equals 003-001.
 */
using ELROLIA.Common.Firmware;
using System;

namespace ELROLIA.Common.IO.Old;

public class DongleFirmware
{
    public FirmwareFile File { get; }

    public JTVersion Version => File.FirmwareVersion.Version;

    public JTSoftwareVersion FirmwareVersion => File.FirmwareVersion;

    public byte[] Data => File.Data;

    public DongleFirmware(FirmwareFile file)
    {
        File = file;

        if (!File.FirmwareVersion.ID.Equals(new JTSoftwareID("003-001")))
        {
            throw new ArgumentException($"Dongle software ID must be 003-001 but was {File.FirmwareVersion.ID}.");
        }
    }
}
