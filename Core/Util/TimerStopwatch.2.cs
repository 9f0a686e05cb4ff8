/*
 * Pairs a Stopwatch with a timeout so callers can poll Running to see whether the timeout has
 * passed.
 */
using System;
using System.Diagnostics;

namespace Util
{
    public class TimerStopwatch
    {
        public int TimeoutMilliseconds { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Stopwatch _internalStopwatch = new();

        public Stopwatch InternalStopwatch => _internalStopwatch ?? throw new InvalidOperationException();

        /// <summary>
        /// The constructor does not start timing; call Start, or create the timer with StartNew.
        /// </summary>
        public TimerStopwatch(int timeoutMilliseconds)
        {
            TimeoutMilliseconds = timeoutMilliseconds;
        }

        public TimeSpan Elapsed => InternalStopwatch.Elapsed;
        public long ElapsedMilliseconds => InternalStopwatch.ElapsedMilliseconds;

        /// <summary>
        /// Depends only on elapsed time, so an unstarted timer with a positive timeout reads as
        /// running, while a timeout of zero or less never does.
        /// </summary>
        public bool Running => ElapsedMilliseconds < TimeoutMilliseconds;

        public void Start() => InternalStopwatch.Start();
        public void Restart() => InternalStopwatch.Restart();
        public void Stop() => InternalStopwatch.Stop();
        public void Reset() => InternalStopwatch.Reset();

        public static TimerStopwatch StartNew(TimeSpan timeout)
        {
            // Fractional milliseconds are truncated, so a 1.9 ms timeout becomes 1 ms.
            var ret = StartNew((int) timeout.TotalMilliseconds);
            return ret ?? throw new InvalidOperationException();
        }

        public static TimerStopwatch StartNew(int timeoutMilliseconds)
        {
            var t = new TimerStopwatch(timeoutMilliseconds);
            t.InternalStopwatch.Start();

            var ret = t;
            return ret ?? throw new InvalidOperationException();
        }
    }
}
