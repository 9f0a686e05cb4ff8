/*
 * Proto log levels where zero is Unspecified. In Microsoft LogLevel zero is Trace, so converting
 * between them needs a mapping rather than a cast.
 */
namespace ELROLIA.Common.Protos.C3;

/// <summary>
/// C3 log level matching C3Info.proto
/// </summary>
public enum LogLevel
{
    /// <summary>
    /// OriginalName keeps the proto enum name for Google.Protobuf reflection and text formats.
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
