/*
 * Byte log states 0 to 3, where zero, the default, is UNKNOWN.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum XFLASH_LOG_STATUS : byte
{
    UNKNOWN = 0,
    INITIALIZING = 1,
    FORMATTING = 2,
    RUNNING = 3
}
