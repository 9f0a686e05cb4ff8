#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// STATE_GBC_P2P Peer to peer radio state machine
/// </summary>
public enum STATE_GBC_P2P : byte
{
    /// <summary>
    /// Implicit values 0 to 3; order defines the numbers.
    /// </summary>
    INIT,
    ID_RANDOM_INIT,
    TIME_SYNCING,
    DATA_INTERCHANGE
}
