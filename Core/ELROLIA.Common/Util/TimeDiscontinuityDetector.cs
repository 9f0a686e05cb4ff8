using System;

namespace ELROLIA.Common.Util;

public class TimeDiscontinuityDetector
{
    private readonly TimeProvider _timeProvider;
    private DateTimeOffset _lastUtcNow;
    private long _lastTimestamp;
    private readonly double _thresholdMs;

    public TimeDiscontinuityDetector(double thresholdMs = 1) : this(TimeProvider.System, thresholdMs) { }

    public TimeDiscontinuityDetector(TimeProvider timeProvider, double thresholdMs = 1)
    {
        _timeProvider = timeProvider;
        _thresholdMs = thresholdMs;
        // Both baselines are read together, so the first Check measures from construction.
        _lastUtcNow = _timeProvider.GetUtcNow();
        _lastTimestamp = _timeProvider.GetTimestamp();
    }
    /// <summary>
    /// Detects if there was a time jump (e.g. due to DST).
    /// </summary>
    /// <returns>Null if no discontinuity was detected. Otherwise a TimeSpan describing the change in UtcNow that couldn't be explained by Timestamp alone.</returns>
    public TimeSpan? Check()
    {
        DateTimeOffset newUtcNow = _timeProvider.GetUtcNow();
        long newTimestamp = _timeProvider.GetTimestamp();

        TimeSpan deltaUtcNow = newUtcNow - _lastUtcNow;
        TimeSpan deltaTimestamp = _timeProvider.GetElapsedTime(_lastTimestamp, newTimestamp);

        // Wall-clock change minus monotonic elapsed time. For example, if UtcNow moved 3600 s but
        // the timestamp moved 1 s, the result is a 3599 s jump. Going backwards gives a negative
        // value.
        TimeSpan diff = deltaUtcNow - deltaTimestamp;

        // The baseline is updated even when a jump is returned, so each jump is reported only
        // once.
        _lastUtcNow = newUtcNow;
        _lastTimestamp = newTimestamp;

        // The comparison is strictly greater than, so a difference exactly equal to the threshold
        // (1 ms by default) counts as no jump.
        if (Math.Abs(diff.TotalMilliseconds) > _thresholdMs)
            return diff;

        return null;
    }
}
