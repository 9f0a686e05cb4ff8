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
