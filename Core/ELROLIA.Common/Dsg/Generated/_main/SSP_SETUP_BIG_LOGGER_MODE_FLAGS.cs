/*
 * Byte flags for logger setup, in which only bit 0 (SEND_ACK) is defined.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SSP_SETUP_BIG_LOGGER_MODE_FLAGS flags
/// </summary>
[Flags]
public enum SSP_SETUP_BIG_LOGGER_MODE_FLAGS : byte
{
    None = 0,
        SEND_ACK = 0x01
}
