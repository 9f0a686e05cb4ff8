/*
 * A stopwatch paired with a fixed timeout that reports how much time is left. The constructor
 * leaves it stopped, while StartNew creates it already started.
 */
using System;
using System.Diagnostics;

namespace ELROLIA.Common.Util;

public class TimerStopwatch
{
    public TimerStopwatch(TimeSpan timeout) => Timeout = timeout;

    public Stopwatch InternalStopwatch { get; } = new();
    public TimeSpan Timeout { get; }
    public TimeSpan Elapsed => InternalStopwatch.Elapsed;
    public long ElapsedMilliseconds => InternalStopwatch.ElapsedMilliseconds;
    /// <summary>
    /// This compares elapsed time with the timeout and does not check whether the stopwatch is
    /// ticking.
    /// </summary>
    public bool Running => Elapsed < Timeout;
    public TimeSpan TimeLeft
    {
        get
        {
            var elapsedLocal = InternalStopwatch.Elapsed;
            // Once the timeout has passed, TimeLeft is clamped to zero instead of going negative.
            if (elapsedLocal > Timeout) return TimeSpan.Zero;
            return Timeout - elapsedLocal;
        }
    }

    public void Start() => InternalStopwatch.Start();
    public void Restart() => InternalStopwatch.Restart();
    public void Stop() => InternalStopwatch.Stop();
    public void Reset() => InternalStopwatch.Reset();
    public static TimerStopwatch StartNew(TimeSpan timeout)
    {
        var timer = new TimerStopwatch(timeout);
        timer.InternalStopwatch.Start();
        return timer;
    }
    public static TimerStopwatch StartNewFromMilliseconds(double timeoutMilliseconds) => StartNew(TimeSpan.FromMilliseconds(timeoutMilliseconds));
}
