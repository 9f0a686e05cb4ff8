/*
 * Lists 32-bit magic words for reset and restart requests, held as uint so every value fits. The
 * values are opaque constants and must be copied exactly, since one changed bit gives a different
 * word.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum RESET_MAGIC_TYPE : uint
{
    BOOTY_INTO_SMALLBOOT   = 0x02020202,
    BOOTY_INTO_FW          = 0x09090909,
    BOOTY_NO_ANS_RESET     = 0x0a0a0a0a,
    BOOTY_INTO_BIGBOOT     = 0x0d0d0d0d,
    CMD_INTO_BOOTLOADER    = 0x64646464,
    BOOTY_XOR_MAGIC        = 0xAA55FF00,
    RESTART_IN_BOOTLOADER  = 0x0E499B4A,
    RESTART_WARM           = 0x6258AF7E,
    RESTART_IN_CONFIG_MODE = 0xB773B7AC,
    RESTART_WARM_NO_ANSWER = 0x7B8B7A35,
    RESTART_WARM_ERR_INJECTED = 0x3621E5DB,
    
    /// <summary>
    /// NO_RESET is zero, so default(RESET_MAGIC_TYPE) equals it.
    /// </summary>
    NO_RESET                        = 0x0000,
    // Do not use the ones below here
    COLD_RESET                      = 0xffffffff,
    WATCHDOG_RESET                  = 0xfffffffe,
    ERROR_RESET_BAD_CS              = 0xffffff01,
    ERROR_RESET_BAD_MAGIC           = 0xffffff02,
    ERROR_RESET_WD_RESET            = 0xffffff03,
}
