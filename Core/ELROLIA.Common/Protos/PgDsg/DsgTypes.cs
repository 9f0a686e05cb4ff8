/*
 * Proto enums for DSG data types and firmware log levels. Each member carries its proto name
 * through OriginalName, and zero is the unset default in both.
 */
namespace ELROLIA.Common.Protos.PgDsg;

/// <summary>
/// Data types representable in the DSG
/// Mirrors PgDsg.Generator.DataType enum
/// </summary>
public enum DataType {
    /// <summary>
    /// NoType is zero, so a field left unset reads as having no type.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("NO_TYPE")] NoType = 0,
    [global::Google.Protobuf.Reflection.OriginalName("BOOL")] Bool = 1,
    /// <summary>
    /// Scalar types run 2 to 13 after Bool, with the unsigned type of each width before the signed
    /// one, as U8 at 2 and I8 at 3.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("U8")] U8 = 2,
    [global::Google.Protobuf.Reflection.OriginalName("I8")] I8 = 3,
    [global::Google.Protobuf.Reflection.OriginalName("U16")] U16 = 4,
    [global::Google.Protobuf.Reflection.OriginalName("I16")] I16 = 5,
    [global::Google.Protobuf.Reflection.OriginalName("U32")] U32 = 6,
    [global::Google.Protobuf.Reflection.OriginalName("I32")] I32 = 7,
    [global::Google.Protobuf.Reflection.OriginalName("PTR32")] Ptr32 = 8,
    [global::Google.Protobuf.Reflection.OriginalName("FPTR32")] Fptr32 = 9,
    [global::Google.Protobuf.Reflection.OriginalName("FP0824")] Fp0824 = 10,
    [global::Google.Protobuf.Reflection.OriginalName("FP1616")] Fp1616 = 11,
    /// <summary>
    /// The 64-bit types sit at 12 and 13, after Ptr32 through Fp1616. Values 14 to 19 have no name,
    /// so casting 15 gives no member.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("U64")] U64 = 12,
    [global::Google.Protobuf.Reflection.OriginalName("I64")] I64 = 13,

    // Complex types
    [global::Google.Protobuf.Reflection.OriginalName("STRUCT")] Struct = 20,
    /// <summary>
    /// Complex types run from 20 to 28 without gaps.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("UNION")] Union = 21,
    [global::Google.Protobuf.Reflection.OriginalName("BITDEF")] Bitdef = 22,
    [global::Google.Protobuf.Reflection.OriginalName("ENUM")] Enum = 23,
    [global::Google.Protobuf.Reflection.OriginalName("SETTINGS_BLOCK")] SettingsBlock = 24,
    [global::Google.Protobuf.Reflection.OriginalName("SETTINGS_COLLECTION")] SettingsCollection = 25,
    [global::Google.Protobuf.Reflection.OriginalName("CYNOTO_CMD_TYPE")] CynotoCmdType = 26,
    [global::Google.Protobuf.Reflection.OriginalName("CYNOTO_CMD_REQ")] CynotoCmdReq = 27,
    [global::Google.Protobuf.Reflection.OriginalName("CYNOTO_CMD_ANS")] CynotoCmdAns = 28,
}

/// <summary>
/// Log level matching Firmware/common/logger/Definitions/CommonLogger.Definition.yaml
/// </summary>
public enum LogLevel
{
    /// <summary>
    /// Same numbers and proto names as Protos.C3.LogLevel but a separate type, so a cast by number
    /// maps each level to the same level, such as Trace 1 to Trace 1.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_UNSPECIFIED")]
    Unspecified = 0,
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_TRACE")]
    Trace = 1,
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_DEBUG")]
    Debug = 2,
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_INFO")]
    Info = 3,
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_WARNING")]
    Warning = 4,
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_ERROR")]
    Error = 5,
    [global::Google.Protobuf.Reflection.OriginalName("LOG_LEVEL_CRITICAL")]
    Critical = 6,
}
