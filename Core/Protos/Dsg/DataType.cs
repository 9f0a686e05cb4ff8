// ReSharper disable InconsistentNaming
namespace Protos.Dsg;

/// <summary>
/// Numbers travel on the wire as written, so existing members must keep their values. NoType is 0
/// and is what an unset field decodes to.
/// </summary>
public enum DataType
{
    [global::Google.Protobuf.Reflection.OriginalName("NO_TYPE")]
    NoType = 0,
    [global::Google.Protobuf.Reflection.OriginalName("BOOL")]
    Bool = 1,
    [global::Google.Protobuf.Reflection.OriginalName("U8")]
    U8 = 2,
    [global::Google.Protobuf.Reflection.OriginalName("I8")]
    I8 = 3,
    [global::Google.Protobuf.Reflection.OriginalName("U16")]
    U16 = 4,
    [global::Google.Protobuf.Reflection.OriginalName("I16")]
    I16 = 5,
    [global::Google.Protobuf.Reflection.OriginalName("U32")]
    U32 = 6,
    [global::Google.Protobuf.Reflection.OriginalName("I32")]
    I32 = 7,
    [global::Google.Protobuf.Reflection.OriginalName("PTR32")]
    Ptr32 = 8,
    [global::Google.Protobuf.Reflection.OriginalName("FPTR32")]
    Fptr32 = 9,
    /// <summary>
    /// Fp0824 and Fp1616 keep the digits of their OriginalName, so JSON and reflection output use
    /// those exact names.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("FP0824")]
    Fp0824 = 10,
    [global::Google.Protobuf.Reflection.OriginalName("FP1616")]
    Fp1616 = 11,
    // The 64-bit types that CompoundBuilder names, numbered as in 010's ELROLIA.Common.Protos.PgDsg.DataType.
    UINT64 = 12,
    INT64 = 13,
    /// <summary>
    /// Numbering jumps from 13 to 20, and 14 to 19 are unassigned here. A value received in that
    /// gap parses as an undefined enum number, not as an error.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("STRUCT")]
    Struct = 20,
    [global::Google.Protobuf.Reflection.OriginalName("UNION")]
    Union = 21,
    [global::Google.Protobuf.Reflection.OriginalName("BITDEF")]
    Bitdef = 22,
    [global::Google.Protobuf.Reflection.OriginalName("ENUM")]
    Enum = 23,
    [global::Google.Protobuf.Reflection.OriginalName("SETTINGS_BLOCK")]
    SettingsBlock = 24,
    [global::Google.Protobuf.Reflection.OriginalName("SETTINGS_COLLECTION")]
    SettingsCollection = 25,
    [global::Google.Protobuf.Reflection.OriginalName("CYNOTO_CMD_TYPE")]
    CynotoCmdType = 26,
    [global::Google.Protobuf.Reflection.OriginalName("CYNOTO_CMD_REQ")]
    CynotoCmdReq = 27,
    [global::Google.Protobuf.Reflection.OriginalName("CYNOTO_CMD_ANS")]
    CynotoCmdAns = 28,
    // No definition in the tree has the next members (CompoundBuilder and SimpleMember name them), so their
    // numbers are assumed.
    STRING = 29,
    DESIGNATORWSTRING = 30,
    VECTOR = 31,
    LongTime = 32,
    LongSpan = 33,
    ShortTime = 34,
    ShortSpan = 35,
}
