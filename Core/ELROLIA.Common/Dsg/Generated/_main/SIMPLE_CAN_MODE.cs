#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SIMPLE_CAN_MODE Simplifier modes
/// </summary>
public enum SIMPLE_CAN_MODE : byte
{
    /// <summary>
    /// Stored as a byte; DISABLED is the default value zero.
    /// </summary>
    DISABLED = 0,
    NON_MASTER = 1,
    MASTER = 2
}
