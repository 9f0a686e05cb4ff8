#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// STATE_GBC_BCAST Radio broadcast state machine
/// </summary>
public enum STATE_GBC_BCAST : byte
{
    /// <summary>
    /// Implicit values 0 to 6. The three SYNC states are consecutive, so reordering breaks any
    /// range test.
    /// </summary>
    INIT,
    INIT_RX,
    TXING_AND_WAIT_FOR_SYNC0,
    TXING_AND_WAIT_FOR_SYNC1,
    TXING_AND_WAIT_FOR_SYNC2,
    RXING_TXING,
    TXING
}
