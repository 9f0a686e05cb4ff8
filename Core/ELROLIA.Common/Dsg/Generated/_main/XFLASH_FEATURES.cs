#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Flags enabling parts of Serial Flash
/// </summary>
[Flags]
public enum XFLASH_FEATURES : ushort
{
    /// <summary>
    /// One bit per stored item and CPU. The CPU2 bits are the CPU1 bits shifted left by 3, for
    /// example 0x2 to 0x10.
    /// </summary>
    None = 0,
    QLOG = 0x1,
    STORE_FW_CPU1 = 0x2,
    STORE_SETTINGS_CPU1 = 0x4,
    STORE_LOGIC_CPU1 = 0x8,
    STORE_FW_CPU2 = 0x10,
    STORE_SETTINGS_CPU2 = 0x20,
    STORE_LOGIC_CPU2 = 0x40,
}
