using System;
using System.Runtime.CompilerServices;
using Util.Logging;

namespace GarviZa;

public static class LoggerExtensions
{
    /// <summary>
    /// Logs a debug message prefixed with the caller and the time since startup.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    public static void TimeDebug(this ILogger logger, string message, [CallerMemberName] string caller = null)
    {
        if (logger == null)
        {
            throw new ArgumentNullException(nameof(logger), "[NullGuard] logger is null.");
        }

        if (message == null)
        {
            throw new ArgumentNullException(nameof(message), "[NullGuard] message is null.");
        }

        // Caller is filled in by the compiler from the calling member's name unless one is passed
        // explicitly.
        logger.Debug($"[{caller} at {DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime}] {message}", nameof(TimeDebug));
    }
}
