/*
 * Flags in a 32-bit field that name only bits 6 and 7 (0x40, 0x80); lower bits have no name.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SIMPLE_CAN_MEMORY_PKT_FLAGS flags
/// </summary>
[Flags]
public enum SIMPLE_CAN_MEMORY_PKT_FLAGS : uint
{
    None = 0,
    POTENTIAL_MASTER = 0x40,
    RESERVED_7 = 0x80
}
