using NullGuard;

namespace Util;


/// <summary>
/// Maps a fully part of a name that can appear multiple times in a data map against a unit descriptor.
/// Example "Segments" Limit Flags[] 
/// </summary>
public class DataMapUnit(
    [NullGuard(ValidationFlags.Arguments | ValidationFlags.NonEmptyStrings)]
    string name,
    double scalar,
    [NullGuard(ValidationFlags.Arguments | ValidationFlags.NonEmptyStrings)]
    string unit)
{
    public string Name { get; } = name;
    public double Scalar { get; } = scalar;
    public string Unit { get; } = unit;

    /// <summary>
    /// Scales the raw value and keeps at most three decimals, e.g. 1234 with scalar 0.1 and unit
    /// "V" gives "123.4 V".
    /// </summary>
    public string Template(long value) => $"{(value * Scalar):0.###} {Unit}";
}
