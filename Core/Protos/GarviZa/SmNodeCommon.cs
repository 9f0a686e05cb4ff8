/*
 * Declares four protobuf enums that describe a node: CAN baud rate, memory color, hardware type
 * and operation mode. MemoryColor reserves zero for Unspecified. The other three give zero to a
 * real setting, so an unset field of those types reads as that setting and cannot be told apart
 * from an explicit choice.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  public enum CanBaudRate {
    /// <summary>
    /// Identifiers cannot begin with a digit, so the C# names carry a leading underscore. Zero is
    /// the 125 member, so a rate that was never set reads as _125.
    /// </summary>
    [pbr::OriginalName("CAN_BAUD_RATE_125")] _125 = 0,
    [pbr::OriginalName("CAN_BAUD_RATE_250")] _250 = 1,
    [pbr::OriginalName("CAN_BAUD_RATE_500")] _500 = 2,
    [pbr::OriginalName("CAN_BAUD_RATE_1000")] _1000 = 3,
  }

  public enum MemoryColor {
    /// <summary>
    /// Colors after Unspecified run from 1 to 15 without gaps, so any number above 15 has no named
    /// member.
    /// </summary>
    [pbr::OriginalName("MEMORY_COLOR_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MEMORY_COLOR_GREEN")] Green = 1,
    [pbr::OriginalName("MEMORY_COLOR_CYAN")] Cyan = 2,
    [pbr::OriginalName("MEMORY_COLOR_BLUE")] Blue = 3,
    [pbr::OriginalName("MEMORY_COLOR_PURPLE")] Purple = 4,
    [pbr::OriginalName("MEMORY_COLOR_MAGENTA")] Magenta = 5,
    [pbr::OriginalName("MEMORY_COLOR_RED")] Red = 6,
    [pbr::OriginalName("MEMORY_COLOR_ORANGE")] Orange = 7,
    [pbr::OriginalName("MEMORY_COLOR_DARK_GREEN")] DarkGreen = 8,
    [pbr::OriginalName("MEMORY_COLOR_DARK_CYAN")] DarkCyan = 9,
    [pbr::OriginalName("MEMORY_COLOR_DARK_BLUE")] DarkBlue = 10,
    [pbr::OriginalName("MEMORY_COLOR_DARK_PURPLE")] DarkPurple = 11,
    [pbr::OriginalName("MEMORY_COLOR_DARK_MAGENTA")] DarkMagenta = 12,
    [pbr::OriginalName("MEMORY_COLOR_DARK_RED")] DarkRed = 13,
    [pbr::OriginalName("MEMORY_COLOR_DARK_ORANGE")] DarkOrange = 14,
    [pbr::OriginalName("MEMORY_COLOR_GOLD")] Gold = 15,
  }

  public enum NodeHardwareType {
    /// <summary>
    /// S16 holds zero, which makes it what a hardware type that was never set reads as.
    /// </summary>
    [pbr::OriginalName("NODE_HARDWARE_TYPE_S16")] S16 = 0,
    [pbr::OriginalName("NODE_HARDWARE_TYPE_S14")] S14 = 1,
    [pbr::OriginalName("NODE_HARDWARE_TYPE_UC35")] Uc35 = 2,
    [pbr::OriginalName("NODE_HARDWARE_TYPE_PC")] Pc = 3,
  }

  public enum NodeOperationMode {
    /// <summary>
    /// RegularNode holds zero, so any node whose mode was never set is treated as a regular node.
    /// </summary>
    [pbr::OriginalName("NODE_OPERATION_MODE_REGULAR_NODE")] RegularNode = 0,
    [pbr::OriginalName("NODE_OPERATION_MODE_REPEATER")] Repeater = 1,
    [pbr::OriginalName("NODE_OPERATION_MODE_NODE_NOREPEAT")] NodeNorepeat = 2,
    [pbr::OriginalName("NODE_OPERATION_MODE_REPEATER_WITH_OUTPUTS")] RepeaterWithOutputs = 3,
    [pbr::OriginalName("NODE_OPERATION_MODE_MINION")] Minion = 4,
  }

  #endregion
}

#endregion Designer generated code
