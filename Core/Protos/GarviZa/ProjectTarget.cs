/*
 * Lists the project target values a protobuf message can carry. Each C# member is paired with the
 * text name that Google.Protobuf uses for it in JSON and reflection.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  public enum ProjectTarget {
    /// <summary>
    /// Zero is the C# default, so a target that was never assigned reads as Unspecified.
    /// </summary>
    [pbr::OriginalName("PROJECT_TARGET_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("PROJECT_TARGET_V06")] V06 = 1,
    [pbr::OriginalName("PROJECT_TARGET_V07")] V07 = 2,
    [pbr::OriginalName("PROJECT_TARGET_V06_PCBJ_TEST")] V06PcbjTest = 3,
    [pbr::OriginalName("PROJECT_TARGET_V06_PRE47")] V06Pre47 = 4,
    [pbr::OriginalName("PROJECT_TARGET_V06_PRE80")] V06Pre80 = 5,
    [pbr::OriginalName("PROJECT_TARGET_V06_PRE56")] V06Pre56 = 6,
    [pbr::OriginalName("PROJECT_TARGET_V06_PRE57")] V06Pre57 = 7,
    [pbr::OriginalName("PROJECT_TARGET_V06_PRE63")] V06Pre63 = 8,
    /// <summary>
    /// Numbering jumps from 8 to 100 here and no member fills the gap. Code that casts a stored
    /// number to this enum has to handle values that have no name.
    /// </summary>
    [pbr::OriginalName("PROJECT_TARGET_V06_DBG")] V06Dbg = 100,
    [pbr::OriginalName("PROJECT_TARGET_V06_DBG_2")] V06Dbg2 = 101,
    [pbr::OriginalName("PROJECT_TARGET_VIO")] VIO = 102,
    [pbr::OriginalName("PROJECT_TARGET_VIN")] VIN = 103,
    [pbr::OriginalName("PROJECT_TARGET_LOGIC_MODULE4")] LogicModule4 = 104,
    [pbr::OriginalName("PROJECT_TARGET_SIO")] SIO = 105,
  }

  #endregion

}

#endregion Designer generated code
