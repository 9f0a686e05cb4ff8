/*
 * Byte states numbered 0 to 3 in declaration order, with INIT as the default.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// STATE_GBC_SETUP_COMMUNICATOR
/// </summary>
public enum STATE_GBC_SETUP_COMMUNICATOR : byte
{
    INIT,
    PROBE,
    CONNECTED,
    UNSUPPORTED
}
