#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// TEST_NODE_INFO Detail of existing condition
/// </summary>
public enum TEST_NODE_INFO : byte
{
    /// <summary>
    /// Implicit values 0 to 3; UNDEFINED is the zero default.
    /// </summary>
    UNDEFINED,
    IDLE,
    USB_CONNECTED,
    FATAL_ERROR,
}
