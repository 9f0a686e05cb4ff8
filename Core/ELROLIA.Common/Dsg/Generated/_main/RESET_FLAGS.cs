#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Flags for reset processing
/// </summary>
[Flags]
public enum RESET_FLAGS : ushort
{
    /// <summary>
    /// Flags can be OR-ed; the type is 16-bit to leave room for more.
    /// </summary>
    None = 0,
    OLD_REPLY_AFTER_RESET = 0x1,
    SET_QLOG_FILTERS = 0x2,
}
