#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SIMPLE_CAN_STATE SimpleCAN state - more granular.
/// </summary>
public enum SIMPLE_CAN_STATE : byte
{
    /// <summary>
    /// Implicit values 0 to 3; inserting a member shifts every later value.
    /// </summary>
    DISABLED,
    SYNCING,
    NON_MASTER,
    ACTIVE_MASTER
}
