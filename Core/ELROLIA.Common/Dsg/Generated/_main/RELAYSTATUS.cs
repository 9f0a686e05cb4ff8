#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Bits indicating both relay status. We can have either a 15 or 16, plus the associated feedback
/// </summary>
[Flags]
public enum RELAYSTATUS : byte
{
    /// <summary>
    /// Bits can be combined; None means no relay bit is set.
    /// </summary>
    None = 0,
    /// <summary>
    /// Each relay, 15 or 16, has an A and a B bit, so four bits in all.
    /// </summary>
    RLY_STATUS_15A = 1 << 0,
    RLY_STATUS_15B = 1 << 1,
    RLY_STATUS_16A = 1 << 2,
    RLY_STATUS_16B = 1 << 3,
}
