/*
 * Defines protobuf enums for relay Q connectors and for rated switching operation counts. Both use
 * Unspecified at zero as the unset default.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  public enum QConnector {
    [pbr::OriginalName("Q_CONNECTOR_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// The connector letters are not numbered in alphabetical order: B, D, I, F and K take 1 to 5.
    /// Sorting by number therefore does not sort by letter.
    /// </summary>
    [pbr::OriginalName("Q_CONNECTOR_B")] B = 1,
    [pbr::OriginalName("Q_CONNECTOR_D")] D = 2,
    [pbr::OriginalName("Q_CONNECTOR_I")] I = 3,
    [pbr::OriginalName("Q_CONNECTOR_F")] F = 4,
    [pbr::OriginalName("Q_CONNECTOR_K")] K = 5,
  }

  public enum RelaySwitchingOperations {
    [pbr::OriginalName("RELAY_SWITCHING_OPERATIONS_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("RELAY_SWITCHING_OPERATIONS_Ops1260")] Ops1260 = 1,
    [pbr::OriginalName("RELAY_SWITCHING_OPERATIONS_Ops3780")] Ops3780 = 2,
    /// <summary>
    /// The protobuf name ends in a lowercase k, Ops100k, while the C# member is Ops100K. Parsing
    /// text must use the OriginalName form.
    /// </summary>
    [pbr::OriginalName("RELAY_SWITCHING_OPERATIONS_Ops100k")] Ops100K = 3,
  }

  #endregion
}

#endregion Designer generated code
