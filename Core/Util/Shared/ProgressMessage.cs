/*
 * Immutable progress report with optional text and an optional progress value; either may be null,
 * and the single-argument constructor leaves the text null.
 */
using JetBrains.Annotations;

namespace Util.Shared
{
    public class ProgressMessage
    {
        [CanBeNull]
        public string Message { get; }
        public double? Progress { get; }

        public ProgressMessage(double? progress)
        {
            Progress = progress;
        }

        public ProgressMessage([CanBeNull] string message = null, double? progress = null)
        {
            Message = message;
            Progress = progress;
        }
    }
}
