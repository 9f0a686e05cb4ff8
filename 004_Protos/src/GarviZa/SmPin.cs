#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  /// <summary>
  /// Numbers 12 and 13 and the gaps below 100 and 110 are unassigned; a value of one of those
  /// numbers arriving on the wire is kept as a raw number, not a named member.
  /// </summary>
  public enum IoSignalType {
    [pbr::OriginalName("IO_SIGNAL_TYPE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("IO_SIGNAL_TYPE_PLUS")] Plus = 1,
    [pbr::OriginalName("IO_SIGNAL_TYPE_OSSD")] Ossd = 2,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ZERO")] Zero = 3,
    [pbr::OriginalName("IO_SIGNAL_TYPE_A_PULSE")] APulse = 4,
    [pbr::OriginalName("IO_SIGNAL_TYPE_B_PULSE")] BPulse = 5,
    [pbr::OriginalName("IO_SIGNAL_TYPE_C_PULSE")] CPulse = 6,
    [pbr::OriginalName("IO_SIGNAL_TYPE_D_PULSE")] DPulse = 7,
    /// <summary>
    /// Each n-prefixed pulse sits a fixed distance above its plain form: A to D by 4, for example
    /// APulse 4 and NAPulse 8.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_nA_PULSE")] NAPulse = 8,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nB_PULSE")] NBPulse = 9,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nC_PULSE")] NCPulse = 10,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nD_PULSE")] NDPulse = 11,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E1_PULSE")] E1Pulse = 14,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E2_PULSE")] E2Pulse = 15,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E3_PULSE")] E3Pulse = 16,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E4_PULSE")] E4Pulse = 17,
    /// <summary>
    /// Same pattern with offset 4: E1Pulse 14 pairs with NE1Pulse 18.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE1_PULSE")] NE1Pulse = 18,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE2_PULSE")] NE2Pulse = 19,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE3_PULSE")] NE3Pulse = 20,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE4_PULSE")] NE4Pulse = 21,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E_PULSE")] EPulse = 22,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE_PULSE")] NEPulse = 23,
    /// <summary>
    /// The window error types pair up 10 apart: WindowHighErr 100 with NWindowHighErr 110.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_WINDOW_HIGH_ERR")] WindowHighErr = 100,
    [pbr::OriginalName("IO_SIGNAL_TYPE_WINDOW_LOW_ERR")] WindowLowErr = 101,
    [pbr::OriginalName("IO_SIGNAL_TYPE_N_WINDOW_HIGH_ERR")] NWindowHighErr = 110,
    [pbr::OriginalName("IO_SIGNAL_TYPE_N_WINDOW_LOW_ERR")] NWindowLowErr = 111,
  }

  /// <summary>
  /// X1 to X8 take 1 to 8 and the named contact modes start at 10, so 9 is unassigned.
  /// </summary>
  public enum PinConfigurationMode {
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X1")] X1 = 1,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X2")] X2 = 2,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X3")] X3 = 3,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X4")] X4 = 4,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X5")] X5 = 5,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X6")] X6 = 6,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X7")] X7 = 7,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X8")] X8 = 8,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_SINGLE_NC")] SingleNc = 10,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_SINGLE_NO")] SingleNo = 11,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_NC")] DoubleNc = 12,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_NO")] DoubleNo = 13,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_NC_NO")] DoubleNcNo = 14,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_QUAD_NC_NO")] QuadNcNo = 15,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_OSSD")] DoubleOssd = 16,
  }

  #endregion

}

#endregion Designer generated code
