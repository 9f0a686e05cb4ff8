using System;
using Protos.GarviZa;

namespace Protos;

/// <summary>
/// Conversions between .NET times and the Duration and Timestamp messages (seconds and nanos, both
/// with the sign of the value; a Timestamp counts from the Unix epoch, UTC).
/// </summary>
public static class DurationAndTimestampExtensions
{
    private const long NanosPerTick = 100;

    public static Duration ToDuration(this TimeSpan timeSpan) => new()
    {
        Seconds = timeSpan.Ticks / TimeSpan.TicksPerSecond,
        Nanos = (int)(timeSpan.Ticks % TimeSpan.TicksPerSecond * NanosPerTick),
    };

    public static TimeSpan ToTimeSpan(this Duration duration)
        => TimeSpan.FromTicks(duration.Seconds * TimeSpan.TicksPerSecond + duration.Nanos / NanosPerTick);

    public static Timestamp ToTimestamp(this DateTime dateTime)
    {
        long ticks = (dateTime.ToUniversalTime() - DateTime.UnixEpoch).Ticks;
        return new Timestamp
        {
            Seconds = ticks / TimeSpan.TicksPerSecond,
            Nanos = (int)(ticks % TimeSpan.TicksPerSecond * NanosPerTick),
        };
    }
}
