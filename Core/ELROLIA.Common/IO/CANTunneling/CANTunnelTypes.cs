namespace ELROLIA.Common.IO.CANTunneling;

public enum CANTunnelGatewayNACK
{
    /// <summary>
    /// Values 1 and from 128 up are the gateway NACK codes; do not renumber them.
    /// </summary>
    CRC_ERROR = 1,
    PROTOCOL_ERROR = 128,
    UNSUPPORTED_FILE_TYPE = 129,
    CORRUPT_FILE = 130,
    FLASHING_ERROR = 131,
    PROCESSOR_HANDSHAKE = 132,
    CONFIG_BOOT_MONITOR = 133,
    CANNOT_APPROVE_INVALID = 134,
    CANNOT_APPROVE_BAD_CRC = 135,
}

public enum CANTunnelSimplifierNACK
{
    CRC_ERROR = 1,
}

public enum CanAck
{
    /// <summary>
    /// NoAns is zero, so an unset result reads as no answer.
    /// </summary>
    NoAns = 0,
    WrongId = 1,
    Ack = 2,
    Nak = 3,
}

public enum GatewayApprovedStatus
{
    NotApproved = 0,
    Approved = 1,
}

/// <summary>
/// Values match XFER_FILE_TYPE byte for byte, but 2 is absent here.
/// </summary>
public enum GatewayFileType : byte
{
    Undefined = 0,
    SimpleCANConfig = 1,
    ZXI = 16,
    ZAI = 17,
    CWA = 18,
    CWB = 19,
}

/// <summary>
/// Transfer arguments the gateway calls use. The confirm command carries the file type
/// SIMPLE_CAN_CONFIG_APPROVAL in its top byte, as SendFile does; the read of the current
/// configuration names the SIMPLE_CAN_CONFIG type the same way. The version query has no argument
/// of its own (value assumed).
/// </summary>
public enum CAN_XFER_ARG : uint
{
    GW_FIRMWARE_VERSIONS = 0,
    GW_CONFIG_CUR = (uint)Dsg.Generated._main.XFER_FILE_TYPE.SIMPLE_CAN_CONFIG << 24,
    GW_CONFIG_CONFIRM_COMMAND = (uint)Dsg.Generated._main.XFER_FILE_TYPE.SIMPLE_CAN_CONFIG_APPROVAL << 24,
}

/// <summary>
/// CAN identifiers of the gateway configuration protocol. The firmware definitions in the tree lack
/// them, so the value is assumed.
/// </summary>
public enum CAN_CONFIG : uint
{
    SUX_ACKNOWLEDGE = 0x7F0,
}
