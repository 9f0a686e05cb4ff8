using System.Diagnostics;

namespace ELROLIA.Common.IO.Old;

/// <summary>
/// A UTC time and a Stopwatch timestamp taken together, so later Stopwatch timestamps of received
/// packets convert to UTC without reading the wall clock again.
/// </summary>
public class TimeAnchor
{
    private readonly DateTime _utc = DateTime.UtcNow;
    private readonly long _stopwatchTimestamp = Stopwatch.GetTimestamp();

    public DateTime ToUtc(long stopwatchTimestamp)
    {
        return _utc + Stopwatch.GetElapsedTime(_stopwatchTimestamp, stopwatchTimestamp);
    }
}
