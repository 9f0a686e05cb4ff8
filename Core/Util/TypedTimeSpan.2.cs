/*
 * Wraps a TimeSpan together with the unit it should be shown in, validating the unit at
 * construction and formatting the value in that unit. Equality and hashing use both the span and
 * the unit, while the ordering operators compare only the span. The factory methods and the value
 * constructor both turn a number in the chosen unit into a TimeSpan.
 */
using System;
using Util.Exceptions;

namespace Util
{
    public readonly struct TypedTimeSpan
    {
        /// <summary>
        /// 36,000,000 milliseconds.
        /// </summary>
        public const int TenHoursInMillis = 10 * 60 * 60 * 1000;

        public TimeSpan TimeSpan { get; }

        public double TotalMilliseconds => TimeSpan.TotalMilliseconds;

        /// <summary>
        /// Truncates toward zero, so 1.7 ms gives 1. RoundedToMillis instead uses Math.Round's
        /// default round-to-even rule, so 2.5 ms becomes 2 and 3.5 ms becomes 4.
        /// </summary>
        public int RoundedMillis => (int) TotalMilliseconds;

        public double TotalSeconds => TimeSpan.TotalSeconds;

        public double TotalMinutes => TimeSpan.TotalMinutes;

        public double TotalHours => TimeSpan.TotalHours;

        public TimeDisplayUnit DisplayUnit { get; }

        /// <summary>
        /// The default struct: a zero span with the enum's zero value as its unit, never passed
        /// through ThrowIfNotDefined.
        /// </summary>
        public static readonly TypedTimeSpan ZeroMilliseconds = new();

        public TypedTimeSpan(TimeSpan timeSpan, TimeDisplayUnit displayUnit)
        {
            displayUnit.ThrowIfNotDefined();

            TimeSpan = timeSpan;
            DisplayUnit = displayUnit;
        }

        public TypedTimeSpan(double value, TimeDisplayUnit displayUnit)
        {
            displayUnit.ThrowIfNotDefined();

            var timespan = displayUnit switch
                           {
                               TimeDisplayUnit.Milliseconds => TimeSpan.FromMilliseconds(value),
                               TimeDisplayUnit.Seconds => TimeSpan.FromSeconds(value),
                               TimeDisplayUnit.Minutes => TimeSpan.FromMinutes(value),
                               TimeDisplayUnit.Hours => TimeSpan.FromHours(value),
                               _ => throw new UnexpectedEnumValueException(typeof(TimeDisplayUnit), displayUnit)
                           };

            TimeSpan = timespan;
            DisplayUnit = displayUnit;
        }

        public static TypedTimeSpan FromMilliseconds(double milliseconds)
            => new(TimeSpan.FromMilliseconds(milliseconds), TimeDisplayUnit.Milliseconds);

        public static TypedTimeSpan FromSeconds(double seconds)
            => new(TimeSpan.FromSeconds(seconds), TimeDisplayUnit.Seconds);

        public static TypedTimeSpan FromMinutes(double minutes)
            => new(TimeSpan.FromMinutes(minutes), TimeDisplayUnit.Minutes);

        public static TypedTimeSpan FromHours(double hours)
            => new(TimeSpan.FromHours(hours), TimeDisplayUnit.Hours);

        public TypedTimeSpan RoundedToMillis()
            => new(TimeSpan.FromMilliseconds(Math.Round(TotalMilliseconds)), DisplayUnit);


        public override bool Equals(object obj)
        {
            return obj is TypedTimeSpan other && this == other;
        }

        public bool Equals(TypedTimeSpan other)
        {
            return this == other;
        }

        /// <summary>
        /// FromSeconds(1) and FromMilliseconds(1000) are not equal, yet neither is less than the
        /// other and &lt;= holds both ways.
        /// </summary>
        public static bool operator ==(TypedTimeSpan left, TypedTimeSpan right)
        {
            return left.TimeSpan == right.TimeSpan && left.DisplayUnit == right.DisplayUnit;
        }

        public static bool operator !=(TypedTimeSpan left, TypedTimeSpan right)
        {
            return left.TimeSpan != right.TimeSpan || left.DisplayUnit != right.DisplayUnit;
        }

        public static bool operator >(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan > right.TimeSpan;

        public static bool operator <(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan < right.TimeSpan;
        public static bool operator <=(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan <= right.TimeSpan;

        public static bool operator >=(TypedTimeSpan left, TypedTimeSpan right) => left.TimeSpan >= right.TimeSpan;

        /// <summary>
        /// Hashes the same two fields that == compares, so equal values hash alike.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(TimeSpan, (int) DisplayUnit);

        public override string ToString()
        {
            // Milliseconds are shown truncated to an int. Other units print the raw double in the
            // current culture, such as "1.5 seconds", and any other unit value falls back to
            // TimeSpan.ToString.
            var ret = DisplayUnit switch
                      {
                          TimeDisplayUnit.Milliseconds => $"{(int) TotalMilliseconds} ms",
                          TimeDisplayUnit.Seconds => $"{TotalSeconds} seconds",
                          TimeDisplayUnit.Minutes => $"{TotalMinutes} minutes",
                          TimeDisplayUnit.Hours => $"{TotalHours} hours",
                          _ => TimeSpan.ToString()
                      };

            return ret ?? throw new InvalidOperationException();
        }
    }
}
