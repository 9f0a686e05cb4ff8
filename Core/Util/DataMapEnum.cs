using NullGuard;

namespace Util;

/// <summary>
/// Maps enumerations to strings during map rendering. Useful for displaying readable values in maps.
/// <para>Examples include 1 => "Yes", 2 => "No"</para>
/// </summary>
public class DataMapEnum([NullGuard(ValidationFlags.Arguments | ValidationFlags.NonEmptyStrings)] string name, [NullGuard(ValidationFlags.Arguments)] Dictionary<long, string> definitions)
{
    /// <summary>
    /// Copied so later changes to the caller's dictionary do not alter output.
    /// </summary>
    private readonly Dictionary<long, string> _definitions = new(definitions);
    public string Name { get; } = name;

    /// <summary>
    /// Values without a definition render as their plain number, e.g. 7 becomes "7".
    /// </summary>
    public string GetDefinition(long value) => _definitions.ContainsKey(value) is false
                                                   ? value.ToString()
                                                   : _definitions[value];
}
