using System;
using NullGuard;
using ELROLIA.Common.Util;

namespace Util;

/// <summary>
/// Maps child progress 0..1 into the parent's [start, end] range and drops repeated reports.
/// </summary>
public class SubProgress : IProgress<ProgressMessage>
{
    private readonly IProgress<ProgressMessage>? _baseProgress;
    private readonly double _start;
    private readonly double _scale;
    private double _lastProgress;
    private string? _lastMessage;

    /// <summary>
    /// Progress that acts as a sub-progress of <paramref name="baseProgress"/>
    /// </summary>
    /// <param name="baseProgress">The parent progress to update</param>
    /// <param name="start">The start of the sub progress (must be between 0 and 1)</param>
    /// <param name="end">The end of the sub progress (must be between 0 and 1)</param>
    public SubProgress(IProgress<ProgressMessage>? baseProgress, double start, double end)
    {
        if (start is < 0 or > 1)
            throw new ArgumentOutOfRangeException(nameof(start));

        if (end is < 0 or > 1)
            throw new ArgumentOutOfRangeException(nameof(end));

        // An equal start and end is allowed; every child value then maps to start.
        if (end < start)
            throw new ArgumentOutOfRangeException(nameof(end));

        _baseProgress = baseProgress;
        _start = start;
        // Scale is the width of the sub-range, and it is zero when start equals end.
        _scale = end - _start;
        // Seeding with start means the first report of child 0 is suppressed as a duplicate.
        _lastProgress = start;
    }

    // With the Progress class, the event is just raised asynchronously to invoke the callback, so we don't need the async/await dance.
    public void Report(ProgressMessage value)
    {
        // A null Progress keeps the last reported value, so a message-only report keeps the bar
        // where it was. Example: start 0.2, end 0.6, child 0.5 gives 0.5 * 0.4 + 0.2 = 0.4.
        double progress = (value.Progress * _scale + _start) ?? _lastProgress;
        string? message = value.Message ?? _lastMessage;

        // don't report the same value multiple times
        if (progress == _lastProgress && message == _lastMessage)
            return;

        _lastMessage = message;
        _lastProgress = progress;
        // Only changed values reach the parent; with no parent, the state is still updated.
        _baseProgress?.Report(new ProgressMessage(_lastMessage, _lastProgress));
    }

    public void Report(double progress) => Report(new ProgressMessage(progress));

    public void Report(string message) => Report(new ProgressMessage(message));
}
