/*
 * ILogger implementation that records nothing. Log only checks that a formatter is given, while
 * IsEnabled and BeginScope throw NotSupportedException.
 */
using Microsoft.Extensions.Logging;

namespace GarviZa.Modules.Communication.Dialogs;

public class TestSecretLogger : ILogger
{
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        ArgumentNullException.ThrowIfNull(formatter);
    }

    public bool IsEnabled(LogLevel logLevel)
    {
        throw new NotSupportedException();
    }

    public IDisposable? BeginScope<TState>(TState state) where TState : notnull
    {
        // A null state throws ArgumentNullException before the NotSupportedException is reached.
        ArgumentNullException.ThrowIfNull(state);
        throw new NotSupportedException();
    }
}
