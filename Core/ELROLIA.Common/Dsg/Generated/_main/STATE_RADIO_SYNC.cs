/*
 * Byte sync levels numbered 0 to 5 in the listed order, so comparing the numbers follows that
 * order.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// STATE_RADIO_SYNC
/// </summary>
public enum STATE_RADIO_SYNC : byte
{
        UNSYNCED = 0,
        SOON_SYNCED = 1,
        SYNCED_NO_TX = 2,
        SYNCED_NO_TX_GOT_CHANNELS = 3,
        SYNCED_NO_TX_CAN_RX_MEMS = 4,
        SYNCED_CAN_TX = 5
}
