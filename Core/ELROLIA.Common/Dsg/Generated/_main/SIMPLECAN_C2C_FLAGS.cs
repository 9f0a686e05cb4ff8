/*
 * Independent byte flags for sync state, transmit start and master role, combined with bitwise OR.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SIMPLECAN_C2C_FLAGS flags
/// </summary>
[Flags]
public enum SIMPLECAN_C2C_FLAGS : byte
{
    None = 0,
    IN_SYNC = 0x01,
    CPU1_TO_2_START_TX = 0x02,
    IS_MASTER = 0x04
}
