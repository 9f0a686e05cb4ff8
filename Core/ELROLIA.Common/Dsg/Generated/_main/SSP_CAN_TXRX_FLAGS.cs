/*
 * Byte flags for a CAN transmit/receive exchange. Both options may be set together, giving 0x03.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SSP_CAN_TXRX_FLAGS flags
/// </summary>
[Flags]
public enum SSP_CAN_TXRX_FLAGS : byte
{
    None = 0,
    RX_ALL_OR_TIMEOUT = 0x01,
    CLEAR_BUFFER_BEFORE = 0x02,
}
