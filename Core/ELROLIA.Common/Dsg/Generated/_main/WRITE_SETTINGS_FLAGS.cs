#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Bit mask flags for SIMPLE_WRITE_SETTINGS string
/// </summary>
[Flags]
public enum WRITE_SETTINGS_FLAGS : byte
{
    /// <summary>
    /// Bits can be OR-ed; None writes without CRC calculation.
    /// </summary>
    None = 0,
    CALC_CRC = 0x1 
}
