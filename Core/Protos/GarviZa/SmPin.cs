/*
 * Defines two protobuf enums for pins: the signal type on an I/O pin and the configuration mode of
 * a pin. Members carry fixed wire numbers grouped into numeric blocks with gaps between them.
 * OriginalName gives the exact protobuf text for each member, including lowercase letters that the
 * C# names capitalize. Any integer can be cast to a C# enum, so a number that falls into a gap
 * still reaches code as an IoSignalType or PinConfigurationMode with no matching member.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  /// <summary>
  /// Values run in blocks: 0 to 11, 14 to 23, 100 and 101, 110 and 111, then 200 to 266. Numbers
  /// 12, 13 and the ranges between blocks are unused. The number is what gets stored, so a new
  /// member must take a free number and existing numbers must stay as they are.
  /// </summary>
  public enum IoSignalType {
    /// <summary>
    /// Only this zero value means the field was never set. Zero (3) and Unknown (261) are explicit
    /// members with their own numbers.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("IO_SIGNAL_TYPE_PLUS")] Plus = 1,
    [pbr::OriginalName("IO_SIGNAL_TYPE_OSSD")] Ossd = 2,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ZERO")] Zero = 3,
    /// <summary>
    /// The A to D pulses sit at 4 to 7 and their n forms at 8 to 11, so each n form is its plain
    /// form plus 4. For example, APulse 4 pairs with NAPulse 8.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_A_PULSE")] APulse = 4,
    [pbr::OriginalName("IO_SIGNAL_TYPE_B_PULSE")] BPulse = 5,
    [pbr::OriginalName("IO_SIGNAL_TYPE_C_PULSE")] CPulse = 6,
    [pbr::OriginalName("IO_SIGNAL_TYPE_D_PULSE")] DPulse = 7,
    /// <summary>
    /// The protobuf name keeps the lowercase n, as in IO_SIGNAL_TYPE_nA_PULSE, while the C# member
    /// capitalizes it. Parsing by text must match the OriginalName string, not the C# name.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_nA_PULSE")] NAPulse = 8,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nB_PULSE")] NBPulse = 9,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nC_PULSE")] NCPulse = 10,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nD_PULSE")] NDPulse = 11,
    /// <summary>
    /// E1 to E4 take 14 to 17 and nE1 to nE4 take 18 to 21, again four apart; for example, E1Pulse
    /// 14 pairs with NE1Pulse 18. EPulse 22 and NEPulse 23 close this block.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_E1_PULSE")] E1Pulse = 14,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E2_PULSE")] E2Pulse = 15,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E3_PULSE")] E3Pulse = 16,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E4_PULSE")] E4Pulse = 17,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE1_PULSE")] NE1Pulse = 18,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE2_PULSE")] NE2Pulse = 19,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE3_PULSE")] NE3Pulse = 20,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE4_PULSE")] NE4Pulse = 21,
    [pbr::OriginalName("IO_SIGNAL_TYPE_E_PULSE")] EPulse = 22,
    [pbr::OriginalName("IO_SIGNAL_TYPE_nE_PULSE")] NEPulse = 23,
    /// <summary>
    /// The window errors come in pairs: 100 and 101, then their N forms at 110 and 111, each ten
    /// higher.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_WINDOW_HIGH_ERR")] WindowHighErr = 100,
    [pbr::OriginalName("IO_SIGNAL_TYPE_WINDOW_LOW_ERR")] WindowLowErr = 101,
    [pbr::OriginalName("IO_SIGNAL_TYPE_N_WINDOW_HIGH_ERR")] NWindowHighErr = 110,
    [pbr::OriginalName("IO_SIGNAL_TYPE_N_WINDOW_LOW_ERR")] NWindowLowErr = 111,
    /// <summary>
    /// From here to Vdc at 262, the members follow the sorted order of their protobuf names, one
    /// number apiece. Names ending in digits sort before an underscore, which is why SINE100_HZ
    /// comes before SINE10_HZ. UnOut and the three members after it sit beyond that run, at 263 to
    /// 266.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_ACLK_NEG_PULSE")] AclkNegPulse = 200,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ACLK_POS_PULSE")] AclkPosPulse = 201,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ANALOG2")] Analog2 = 202,
    [pbr::OriginalName("IO_SIGNAL_TYPE_BCLK_NEG_PULSE")] BclkNegPulse = 203,
    [pbr::OriginalName("IO_SIGNAL_TYPE_BCLK_POS_PULSE")] BclkPosPulse = 204,
    [pbr::OriginalName("IO_SIGNAL_TYPE_CCLK_NEG_PULSE")] CclkNegPulse = 205,
    [pbr::OriginalName("IO_SIGNAL_TYPE_CCLK_POS_PULSE")] CclkPosPulse = 206,
    [pbr::OriginalName("IO_SIGNAL_TYPE_DCLK_NEG_PULSE")] DclkNegPulse = 207,
    [pbr::OriginalName("IO_SIGNAL_TYPE_DCLK_POS_PULSE")] DclkPosPulse = 208,
    [pbr::OriginalName("IO_SIGNAL_TYPE_DO_NOT_CARE")] DoNotCare = 209,
    [pbr::OriginalName("IO_SIGNAL_TYPE_GND_GND")] GndGnd = 210,
    [pbr::OriginalName("IO_SIGNAL_TYPE_GND_VDC")] GndVdc = 211,
    [pbr::OriginalName("IO_SIGNAL_TYPE_GROUNDED_LOGIC")] GroundedLogic = 212,
    [pbr::OriginalName("IO_SIGNAL_TYPE_HIGH")] High = 213,
    [pbr::OriginalName("IO_SIGNAL_TYPE_INVERSE_EDM_LOW")] InverseEdmLow = 214,
    [pbr::OriginalName("IO_SIGNAL_TYPE_INVERSE_LOGIC_LOW")] InverseLogicLow = 215,
    [pbr::OriginalName("IO_SIGNAL_TYPE_INVERSE_OSDD_LOW")] InverseOsddLow = 216,
    [pbr::OriginalName("IO_SIGNAL_TYPE_INVERSE_TEST_SOURCE_MINUS")] InverseTestSourceMinus = 217,
    [pbr::OriginalName("IO_SIGNAL_TYPE_INVERSE_TEST_SOURCE_PLUS")] InverseTestSourcePlus = 218,
    [pbr::OriginalName("IO_SIGNAL_TYPE_INVERSE_VDC_LOW")] InverseVdcLow = 219,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_ANY")] Lcm3Any = 220,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_NEG0")] Lcm3Neg0 = 221,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_NEG1")] Lcm3Neg1 = 222,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_NEG2")] Lcm3Neg2 = 223,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_NEG3")] Lcm3Neg3 = 224,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_NEG_ANY")] Lcm3NegAny = 225,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_POS0")] Lcm3Pos0 = 226,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_POS1")] Lcm3Pos1 = 227,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_POS2")] Lcm3Pos2 = 228,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LCM3_POS3")] Lcm3Pos3 = 229,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LOGIC_HIGH")] LogicHigh = 230,
    [pbr::OriginalName("IO_SIGNAL_TYPE_LOW")] Low = 231,
    [pbr::OriginalName("IO_SIGNAL_TYPE_N_SOURCE_PULSE")] NSourcePulse = 232,
    [pbr::OriginalName("IO_SIGNAL_TYPE_N_SUPPLY_PULSE")] NSupplyPulse = 233,
    [pbr::OriginalName("IO_SIGNAL_TYPE_OSSD_HIGH")] OssdHigh = 234,
    [pbr::OriginalName("IO_SIGNAL_TYPE_PN")] Pn = 235,
    [pbr::OriginalName("IO_SIGNAL_TYPE_PP")] Pp = 236,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SIG_TYPE_DISABLED")] SigTypeDisabled = 237,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SIG_TYPE_OUTPUT")] SigTypeOutput = 238,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SINE100_HZ")] Sine100Hz = 239,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SINE10_HZ")] Sine10Hz = 240,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SINE200_HZ")] Sine200Hz = 241,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SINE20_HZ")] Sine20Hz = 242,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SINE500_HZ")] Sine500Hz = 243,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SINE50_HZ")] Sine50Hz = 244,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SOURCE")] Source = 245,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SOURCE2")] Source2 = 246,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SOURCE3")] Source3 = 247,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SOURCE4")] Source4 = 248,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SOURCE_PULSE")] SourcePulse = 249,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SPECIFIC_VOLTAGE")] SpecificVoltage = 250,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SSPLOG0")] Ssplog0 = 251,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SSPLOG1")] Ssplog1 = 252,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ST_CONTACT_SENSE")] StContactSense = 253,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ST_VALVE_FLOW_SENSE")] StValveFlowSense = 254,
    [pbr::OriginalName("IO_SIGNAL_TYPE_ST_VOLTAGE_WINDOW")] StVoltageWindow = 255,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SUPPLY")] Supply = 256,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SUPPLY2")] Supply2 = 257,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SUPPLY3")] Supply3 = 258,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SUPPLY4")] Supply4 = 259,
    [pbr::OriginalName("IO_SIGNAL_TYPE_SUPPLY_PULSE")] SupplyPulse = 260,
    /// <summary>
    /// Unknown is an ordinary member numbered 261. A field holding it was set explicitly and does
    /// not read as unset.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_UNKNOWN")] Unknown = 261,
    [pbr::OriginalName("IO_SIGNAL_TYPE_VDC")] Vdc = 262,
    /// <summary>
    /// These four members break the name order of the preceding run. Position in the list therefore
    /// does not tell where a name belongs; only the number counts.
    /// </summary>
    [pbr::OriginalName("IO_SIGNAL_TYPE_UN_OUT")] UnOut = 263,
    [pbr::OriginalName("IO_SIGNAL_TYPE_UN_OUT12V")] UnOut12V = 264,
    [pbr::OriginalName("IO_SIGNAL_TYPE_UN_OUT0V")] UnOut0V = 265,
    [pbr::OriginalName("IO_SIGNAL_TYPE_UN_MAGNET")] UnMagnet = 266,
  }

  /// <summary>
  /// X1 to X8 take 1 to 8, so for these the number equals the digit in the name. Numbers 9 and 17
  /// to 19 have no member.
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
    /// <summary>
    /// SingleNc through DoubleOssd fill 10 to 16 in a row. AnalogInput restarts the count at 20,
    /// and from there the members run without gaps and in name order up to XPulse at 39.
    /// </summary>
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_SINGLE_NC")] SingleNc = 10,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_SINGLE_NO")] SingleNo = 11,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_NC")] DoubleNc = 12,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_NO")] DoubleNo = 13,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_NC_NO")] DoubleNcNo = 14,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_QUAD_NC_NO")] QuadNcNo = 15,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_DOUBLE_OSSD")] DoubleOssd = 16,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_ANALOG_INPUT")] AnalogInput = 20,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_FOUR_OSSD")] FourOssd = 21,
    /// <summary>
    /// Input (22) and Inputs (23) are separate members that differ only by the trailing s. Mixing
    /// up the two names selects a different number.
    /// </summary>
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_INPUT")] Input = 22,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_INPUTS")] Inputs = 23,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_IO")] Io = 24,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_IO_INVERTED")] IoInverted = 25,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_IO_TEST")] IoTest = 26,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_LIGHT_CURTAIN")] LightCurtain = 27,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_NP_NORMAL")] NpNormal = 28,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_ONE_SS1")] OneSs1 = 29,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_PP_NORMAL")] PpNormal = 30,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_PP_NP_INVERTED")] PpNpInverted = 31,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_PP_NP_NORMAL")] PpNpNormal = 32,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_TWO_INVERTED")] TwoInverted = 33,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_TWO_NP_NORMAL")] TwoNpNormal = 34,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_TWO_OSSD")] TwoOssd = 35,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_TWO_PINS")] TwoPins = 36,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_TWO_PP_NORMAL")] TwoPpNormal = 37,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_TWO_SS1")] TwoSs1 = 38,
    [pbr::OriginalName("PIN_CONFIGURATION_MODE_X_PULSE")] XPulse = 39,
  }

  #endregion

}

#endregion Designer generated code
