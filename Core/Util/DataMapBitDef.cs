using NullGuard;

namespace Util;

/// <summary>
/// Maps bit-offsets to values.
/// For example, the 3rd byte of a limits flags might show only byte 2 and byte 4 are the only defined bytes.
/// Therefore, we can define such sets of values in BitDef.
/// <para>We could then do something like: </para>
/// <example>
/// _exceedsLimits = new DataMapBitDef("Exceeds Limits",
///                                    new Dictionary<int, string>()
///                                    {
///                                        {2, "Recuperation Limit"},
///                                        {4, "Voltage Limit"}
///                                    });
/// </example>
/// </summary>
public class DataMapBitDef(
    [NullGuardAttribute(ValidationFlags.Arguments | ValidationFlags.NonEmptyStrings)] string name,
    [NullGuard(ValidationFlags.Arguments)] Dictionary<int, string> definitions)
{
    /// <summary>
    /// Copied so later changes to the caller's dictionary do not alter rendering.
    /// </summary>
    private readonly Dictionary<int, string> _definitions = new(definitions);
    public string Name { get; } = name;

    /// <summary>
    /// Zero gives the single entry "NONE"; a nonzero value with no defined bit set gives an empty
    /// array. Names come out in bit order, e.g. 0b10100 with bits 2 and 4 defined gives both names.
    /// </summary>
    public string[] GetValues(long valueToRender) => valueToRender is 0
                                                        ? ["NONE"]
                                                        : _definitions.OrderBy(x => x.Key)
                                                                      .Where(kv => (valueToRender & (1 << kv.Key)) > 0)
                                                                      .Select(x => x.Value)
                                                                      .ToArray();
}
