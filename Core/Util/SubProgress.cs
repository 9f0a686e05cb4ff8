/*
 * Rescales progress from a nested step, reported on a 0 to 1 scale, into a fixed sub-range of a
 * parent reporter, and forwards only changes.
 */
using System;
using Util.Shared;

namespace Util
{
    public class SubProgress : IProgress<ProgressMessage>
    {
        readonly IProgress<ProgressMessage> _baseProgress;

        readonly double _start;
        readonly double _scale;

        double _lastProgress;
        string? _lastMessage;

        public SubProgress(IProgress<ProgressMessage> baseProgress, double start, double end)
        {
            if (start < 0.0 || start > 1.0) throw new ArgumentOutOfRangeException(nameof(start));
            if (end < 0.0 || end > 1.0) throw new ArgumentOutOfRangeException(nameof(end));
            // end may equal start, in which case every report maps to start.
            if (end < start) throw new ArgumentOutOfRangeException(nameof(end));

            _baseProgress = baseProgress;
            _start = start;
            _scale = end - _start;

            _lastProgress = start;
        }

        public void Report(ProgressMessage value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));

            // Progress is nullable: a missing value makes the sum null, so the last progress is
            // kept. With start 0.2 and end 0.6, a child value of 0.5 maps to 0.4.
            var progress = _scale * value.Progress + _start ?? _lastProgress;
            var message = value.Message ?? _lastMessage;
            // Reports that change neither progress nor message are dropped, and a null message
            // keeps the last one.
            if (progress == _lastProgress && message == _lastMessage) return;
            _lastMessage = message;
            _lastProgress = progress;
            _baseProgress?.Report(new ProgressMessage(_lastMessage, _lastProgress));
        }

        public void Report(double progress)
        {
            Report(new ProgressMessage(progress));
        }

        public void Report(string message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            Report(new ProgressMessage(message));
        }
    }
}
