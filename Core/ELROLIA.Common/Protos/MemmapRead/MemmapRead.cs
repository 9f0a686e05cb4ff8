/*
 * Proto enums that choose which memory area a live capture reads and which comparison triggers it.
 * Zero is the unset proto default in both.
 */
namespace ELROLIA.Common.Protos.MemmapRead;

/// <summary>
/// Enum for live capture memory areas
/// </summary>
public enum LiveCaptureMemoryArea {
    /// <summary>
    /// An unset area field reads as Unspecified, so callers see zero rather than a real area.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("LIVE_CAPTURE_MEMORY_AREA_UNSPECIFIED")] Unspecified = 0,
    [global::Google.Protobuf.Reflection.OriginalName("LIVE_CAPTURE_MEMORY_AREA_FIRMWARE_MEMMAP")] FirmwareMemmap = 1,
    [global::Google.Protobuf.Reflection.OriginalName("LIVE_CAPTURE_MEMORY_AREA_LOGIC_MEMMAP")] LogicMemmap = 2,
    [global::Google.Protobuf.Reflection.OriginalName("LIVE_CAPTURE_MEMORY_AREA_LOGIC_HEADER")] LogicHeader = 3,
}

/// <summary>
/// Enum for trigger conditions
/// </summary>
public enum TriggerType {
    /// <summary>
    /// NoTrigger is zero, so a capture message without a trigger field reads as having no trigger.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_NO_TRIGGER")] NoTrigger = 0,
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_EQUAL")] Equal = 1,
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_NOT_EQUAL")] NotEqual = 2,
    /// <summary>
    /// Comparison kinds run 1 to 6 in this order: equal, not equal, greater, greater-or-equal,
    /// less, less-or-equal.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_GREATER_THAN")] GreaterThan = 3,
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_GREATER_THAN_OR_EQUAL")] GreaterThanOrEqual = 4,
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_LESS_THAN")] LessThan = 5,
    [global::Google.Protobuf.Reflection.OriginalName("TRIGGER_TYPE_LESS_THAN_OR_EQUAL")] LessThanOrEqual = 6,
}
