/*
 * Antenna, start-reason, format and packet-type enums. Only BootyStartReason is byte-backed, and
 * zero is the first member of each enum.
 */
namespace ELROLIA.Common.IO.Online;

public enum Antenna
{
    Internal = 0,
    External = 1,
}

public enum BootyStartReason : byte
{
    UNKNOWN = 0,
    BAD_FW = 1,
    SW_INTO_SMALLBOOT = 2,
    BAD_PD = 3,
    FORCE_BOOTMODE = 4,
    /// <summary>
    /// Values 5 to 7 have no name, so the list jumps from 4 to 8.
    /// </summary>
    COLD = 8,
    SW_INTO_FW = 9,
    SW_RESET = 10,
    RESET_PIN = 11,
    LOWPOW = 12,
    SW_INTO_BIGBOOT = 13,
    WD1 = 14,
    WD2 = 15,
    WD3 = 16,
    BOOTMODE_TMO = 17,
    CMD_ERROR = 18,
}

public enum FormatType
{
    Normal = 0,
    Decimal = 1,
    Hex = 2,
}

public enum NormalPacketType
{
    Limited = 0,
    Full = 1,
}

public enum RadioPacketType
{
    Small = 0,
    Limited = 1,
    Full = 2,
}
