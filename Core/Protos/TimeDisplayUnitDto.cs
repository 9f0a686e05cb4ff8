// ReSharper disable InconsistentNaming
namespace Protos;

/// <summary>
/// Lists the units a time value can be shown in, as a protobuf enum whose OriginalName attributes
/// keep the proto names used in text and JSON forms.
/// </summary>
public enum TimeDisplayUnitDto
{
    /// <summary>
    /// Unspecified holds 0, the proto3 default, so a message with no unit set reads as this member.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated type")]
    [global::Google.Protobuf.Reflection.OriginalName("TIME_DISPLAY_UNIT_DTO_UNSPECIFIED")]
    Unspecified = 0,
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated type")]
    [global::Google.Protobuf.Reflection.OriginalName("TIME_DISPLAY_UNIT_DTO_MILLISECONDS")]
    Milliseconds = 1,
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated type")]
    [global::Google.Protobuf.Reflection.OriginalName("TIME_DISPLAY_UNIT_DTO_SECONDS")]
    Seconds = 2,
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated type")]
    [global::Google.Protobuf.Reflection.OriginalName("TIME_DISPLAY_UNIT_DTO_MINUTES")]
    Minutes = 3,
    /// <summary>
    /// Hours is the highest number; a value above 4 still parses, as an undefined enum number
    /// rather than an error.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated type")]
    [global::Google.Protobuf.Reflection.OriginalName("TIME_DISPLAY_UNIT_DTO_HOURS")]
    Hours = 4
}
