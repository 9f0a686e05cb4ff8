/*
 * Bit flags in one byte that mark which of PER, RSSI and MCL are available.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// RF_STAT_FLAGS flags
/// </summary>
[Flags]
public enum RF_STAT_FLAGS : byte
{
    None = 0,
    PER_AVAILABLE = 0x01,
    RSSI_AVAILABLE = 0x02,
    MCL_AVAILABLE = 0x04
}
