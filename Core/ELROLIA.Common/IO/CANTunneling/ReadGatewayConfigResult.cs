/*
 * Result types for reading a gateway: the raw configuration bytes with optional parsed forms, and
 * up to four optional firmware versions.
 */
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Online;

namespace ELROLIA.Common.IO.CANTunneling;

public class ReadGatewayConfigResult
{
    public required byte[] Raw { get; init; }
    public GatewayConfig? Config { get; init; }
    public DsgMemoryMap? ConfigAsMemoryMap { get; init; }
    /// <summary>
    /// Not stored: each read casts the start result's file-type-specific attribute byte to
    /// GatewayApprovedStatus.
    /// </summary>
    public GatewayApprovedStatus ApprovedStatus => (GatewayApprovedStatus)InXferResult.StartResult.FileTypeSpecificAttribute;
    public required InXferResult InXferResult { get; init; }
}

public class GatewayFirmwareVersions(Version? fwa, Version? fwb, Version? fwn, Version? fwc)
{
    public Version? FirmwareVersionA { get; } = fwa;
    public Version? FirmwareVersionB { get; } = fwb;
    public Version? FirmwareVersionN { get; } = fwn;
    public Version? FirmwareVersionC { get; } = fwc;
}
