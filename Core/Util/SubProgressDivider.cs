/*
 * Hands out consecutive SubProgress ranges of one parent reporter, advancing Offset past each
 * slice.
 */
using System;
using Util.Shared;
using static System.Reflection.MethodBase;
using Util.Logging;

namespace Util
{
    public class SubProgressDivider
    {
        static readonly ILogger Log = Logging.Logging.GetLogger(GetCurrentMethod()?.DeclaringType);

        readonly IProgress<ProgressMessage> _progress;

        public double Offset { get; private set; }
        public double Left => 1.0 - Offset;

        public SubProgressDivider(IProgress<ProgressMessage> progress)
        {
            _progress = progress ?? throw new ArgumentNullException(nameof(progress));
        }

        public SubProgress Slice(double size)
        {
            // An oversized request is clamped and logged rather than thrown: slices of 0.3, 0.5
            // and 0.4 get [0, 0.3], [0.3, 0.8] and [0.8, 1.0].
            if (size > Left)
            {
                size = Left;
                Log.Error($"Tried to take more than was left in progress!", nameof(Slice));
            }

            var ret = new SubProgress(_progress, Offset, Offset + size);

            Offset += size;
            return ret ?? throw new InvalidOperationException();
        }
    }
}
