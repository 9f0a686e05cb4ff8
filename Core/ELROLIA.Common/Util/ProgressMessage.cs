/*
 * Carries an optional text message and an optional progress value, and supplies an IProgress that
 * writes reported messages to the console.
 */
using System;

namespace ELROLIA.Common.Util
{
    public class ProgressMessage
    {
        public string? Message { get; }
        public double? Progress { get; }
        public ProgressMessage(double? progress) =>
            Progress = progress;

        public ProgressMessage(string? message = null, double? progress = null)
        {
            Message = message;
            Progress = progress;
        }

        public static IProgress<ProgressMessage> GetConsoleOutProgress()
        {
            var progress = new Progress<ProgressMessage>();
            progress.ProgressChanged += (_, message) =>
            {
                // Reports whose message is null, empty or whitespace print nothing, including
                // progress-only ones.
                if (!string.IsNullOrWhiteSpace(message.Message))
                {
                    Console.WriteLine(message.Message);
                }
            };
            return progress;
        }
    }
}
