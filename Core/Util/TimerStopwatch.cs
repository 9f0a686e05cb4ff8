using System;
using System.Diagnostics;
using NullGuard;

namespace Util;

/// <summary>
/// This class is a wrapper for <see cref="Stopwatch"/>, but contains a "timeout" to measure against.
/// </summary>
public class TimerStopwatch
{
    public int TimeoutMilliseconds { get; }
    public Stopwatch InternalStopwatch => _stopwatch!;
    public TimeSpan Elapsed => InternalStopwatch.Elapsed;
    public long ElapsedMilliseconds => InternalStopwatch.ElapsedMilliseconds;
    /// <summary>
    /// Running means under the timeout, not that the stopwatch is ticking; a stopped watch under
    /// the limit still reads true.
    /// </summary>
    public bool Running => ElapsedMilliseconds < TimeoutMilliseconds;
    public TimeSpan TimeLeft
    {
        get
        {
            double diff = TimeoutMilliseconds - Elapsed.TotalMilliseconds;
            // Clamped so an expired timer gives zero instead of a negative span.
            return diff < 0 ? TimeSpan.Zero : TimeSpan.FromMilliseconds(diff);
        }
    }

    private readonly Stopwatch _stopwatch = new();

    /// <summary>
    /// Builds a TimerStopwatch
    /// </summary>
    /// <param name="timeoutMilliseconds">The time limit to indicate via <see cref="Running"/></param>
    public TimerStopwatch(int timeoutMilliseconds)
    {
        TimeoutMilliseconds = timeoutMilliseconds;
    }

    public void Start() => InternalStopwatch.Start();

    public void Restart() => InternalStopwatch.Restart();

    public void Stop() => InternalStopwatch.Stop();

    public void Reset() => InternalStopwatch.Reset();

    /// <summary>
    /// The cast truncates fractional milliseconds and overflows for spans beyond int range.
    /// </summary>
    public static TimerStopwatch StartNew(TimeSpan timeout) => StartNew((int) timeout.TotalMilliseconds);
    public static TimerStopwatch StartNew(int timeoutMilliseconds)
    {
        TimerStopwatch timerStopwatch = new(timeoutMilliseconds);
        // Only the factory starts timing; the constructor leaves the stopwatch stopped.
        timerStopwatch.InternalStopwatch.Start();
        return timerStopwatch;
    }
}
