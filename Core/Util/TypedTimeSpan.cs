/*
 * Pairs a duration with the unit it should be shown in. Both constructors reject undefined
 * TimeDisplayUnit values, and the double constructor reads its value in that unit. Equality needs
 * both the duration and the unit to match, while the ordering operators compare only the duration.
 * ToString formats the duration in the stored unit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Util.Exceptions;

namespace Util;

public readonly struct TypedTimeSpan
{
    public static readonly TypedTimeSpan ZeroMilliseconds = new(TimeSpan.Zero, TimeDisplayUnit.Milliseconds);
    /// <summary>
    /// 10 h × 3,600 s × 1,000 ms = 36,000,000 ms.
    /// </summary>
    public const int TenHoursInMillis = 36_000_000;

    public TimeSpan TimeSpan { get; }
    public double TotalMilliseconds => TimeSpan.TotalMilliseconds;
    /// <summary>
    /// The cast truncates toward zero, so 1.9 ms gives 1 and -1.9 ms gives -1.
    /// </summary>
    public int RoundedMillis => (int) TotalMilliseconds;
    public double TotalSeconds => TimeSpan.TotalSeconds;
    public double TotalMinutes => TimeSpan.TotalMinutes;
    public double TotalHours => TimeSpan.TotalHours;

    public TimeDisplayUnit DisplayUnit { get; }

    public TypedTimeSpan(TimeSpan timeSpan, TimeDisplayUnit displayUnit)
    {
        EnumHelpers.ThrowIfNotDefined(displayUnit);
        TimeSpan = timeSpan;
        DisplayUnit = displayUnit;
    }

    public TypedTimeSpan(double value, TimeDisplayUnit displayUnit)
    {
        EnumHelpers.ThrowIfNotDefined(displayUnit);

        // The value is read in the given unit, so 1.5 with Seconds gives a 1,500 ms TimeSpan and
        // keeps Seconds as the display unit.
        TimeSpan timeSpan = displayUnit switch
        {
            TimeDisplayUnit.Milliseconds => TimeSpan.FromMilliseconds(value),
            TimeDisplayUnit.Seconds => TimeSpan.FromSeconds(value),
            TimeDisplayUnit.Minutes => TimeSpan.FromMinutes(value),
            TimeDisplayUnit.Hours => TimeSpan.FromHours(value),
            _ => throw new UnexpectedEnumValueException(typeof(TimeDisplayUnit), displayUnit)
        };

        TimeSpan = timeSpan;
        DisplayUnit = displayUnit;
    }

    public static TypedTimeSpan FromMilliseconds(double milliseconds) => new(TimeSpan.FromMilliseconds(milliseconds), TimeDisplayUnit.Milliseconds);
    public static TypedTimeSpan FromSeconds(double seconds) => new(TimeSpan.FromSeconds(seconds), TimeDisplayUnit.Seconds);
    public static TypedTimeSpan FromMinutes(double minutes) => new(TimeSpan.FromMinutes(minutes), TimeDisplayUnit.Minutes);
    public static TypedTimeSpan FromHours(double hours) => new(TimeSpan.FromHours(hours), TimeDisplayUnit.Hours);

    /// <summary>
    /// Math.Round without a mode rounds halves to even, so 2.5 ms becomes 2 ms and 3.5 ms becomes 4
    /// ms. The display unit is kept.
    /// </summary>
    public TypedTimeSpan RoundedToMillis() => new(TimeSpan.FromMilliseconds(Math.Round(TotalMilliseconds)), DisplayUnit);

    public override bool Equals(object? obj) => obj is TypedTimeSpan && this == (TypedTimeSpan) obj;
    public bool Equals(TypedTimeSpan other) => this == other;
    /// <summary>
    /// The unit is part of equality. FromSeconds(60) and FromMinutes(1) have the same TimeSpan but
    /// are not equal.
    /// </summary>
    public static bool operator ==(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan == right.TimeSpan && left.DisplayUnit == right.DisplayUnit;
    public static bool operator !=(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan != right.TimeSpan || left.DisplayUnit != right.DisplayUnit;

    /// <summary>
    /// The ordering operators ignore the unit. For FromSeconds(60) and FromMinutes(1), neither &lt;
    /// nor &gt; is true, but &lt;= and &gt;= are both true even though == is false.
    /// </summary>
    public static bool operator >(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan > right.TimeSpan;
    public static bool operator <(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan < right.TimeSpan;
    public static bool operator <=(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan <= right.TimeSpan;
    public static bool operator >=(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan >= right.TimeSpan;

    /// <summary>
    /// The hash combines the same two fields that == compares, so equal values give equal hashes.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(TimeSpan, DisplayUnit);

    public override string ToString()
    {
        // Milliseconds are truncated to an int, so 1.9 ms prints "1 ms". Other units print the
        // full double, so 90 s with Minutes prints "1.5 minutes". Any other unit value falls back
        // to TimeSpan's own format.
        return DisplayUnit switch
        {
            TimeDisplayUnit.Milliseconds => $"{(int) TotalMilliseconds} ms",
            TimeDisplayUnit.Seconds => $"{TotalSeconds} seconds",
            TimeDisplayUnit.Minutes => $"{TotalMinutes} minutes",
            TimeDisplayUnit.Hours => $"{TotalHours} hours",
            _ => TimeSpan.ToString()
        };
    }
}
