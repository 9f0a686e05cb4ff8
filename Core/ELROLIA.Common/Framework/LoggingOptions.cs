/*
 * Holds the settings that Logging.Initialize reads, plus a default console colour scheme built
 * from raw ANSI escape sequences. The options default to the Information level, and the console
 * and file templates are identical. ConsoleThemes.Default maps each Serilog theme style to one of
 * the AnsiEscape codes.
 */
using Microsoft.Extensions.Logging;
using Serilog.Sinks.SystemConsole.Themes;

namespace ELROLIA.Common.Framework;

public class LoggingOptions
{
    public bool LogRadioPackets { get; set; }
    public bool LogUSBPackets { get; set; }
    /// <summary>
    /// Null turns file logging off. Logging.Initialize resolves a relative path against the current
    /// directory.
    /// </summary>
    public string? LogFile { get; set; }

    public LogLevel MinimumLevel { get; set; } = LogLevel.Information;
    public ConsoleTheme ConsoleTheme { get; set; } = ConsoleThemes.Default;
    /// <summary>
    /// Each line shows the time with milliseconds, the level as three upper-case letters, the
    /// source category, the message with strings unquoted, and then any exception.
    /// </summary>
    public string ConsoleLoggingTemplate { get; set; } = "[{Timestamp:HH:mm:ss.fff}] [{Level:u3}] [{SourceContext}] {Message:lj}{NewLine}{Exception}";
    public string FileLoggingTemplate { get; set; } = "[{Timestamp:HH:mm:ss.fff}] [{Level:u3}] [{SourceContext}] {Message:lj}{NewLine}{Exception}";
    
    /// <summary>
    /// When set, Logging hands out loggers from this factory instead of from one that wraps the
    /// Serilog logger.
    /// </summary>
    public ILoggerFactory? Factory { get; set; }

    /// <summary>
    /// Returns a fresh instance on every read, so changes one caller makes to its options never
    /// reach another caller.
    /// </summary>
    public static LoggingOptions Default => new();
}

public static class ConsoleThemes
{
    public static readonly ConsoleTheme Default = new AnsiConsoleTheme(
        new Dictionary<ConsoleThemeStyle, string>
        {
            [ConsoleThemeStyle.Text] = AnsiEscape.White,
            [ConsoleThemeStyle.SecondaryText] = AnsiEscape.BrightBlack,
            [ConsoleThemeStyle.TertiaryText] = AnsiEscape.Faint,
            [ConsoleThemeStyle.Invalid] = AnsiEscape.Red,
            [ConsoleThemeStyle.Null] = AnsiEscape.Yellow,
            [ConsoleThemeStyle.Name] = AnsiEscape.Cyan,
            [ConsoleThemeStyle.String] = AnsiEscape.Green,
            [ConsoleThemeStyle.Number] = AnsiEscape.Magenta,
            [ConsoleThemeStyle.Boolean] = AnsiEscape.Blue,
            [ConsoleThemeStyle.Scalar] = AnsiEscape.White,
            [ConsoleThemeStyle.LevelVerbose] = AnsiEscape.BrightBlack,
            [ConsoleThemeStyle.LevelDebug] = AnsiEscape.Cyan,
            [ConsoleThemeStyle.LevelInformation] = AnsiEscape.White,
            [ConsoleThemeStyle.LevelWarning] = AnsiEscape.Yellow,
            [ConsoleThemeStyle.LevelError] = AnsiEscape.Red,
            [ConsoleThemeStyle.LevelFatal] = AnsiEscape.WhiteOnRed
        });
}

public static class AnsiEscape
{
    public const string Reset = "\u001b[0m";
    public const string Bright = "\u001b[1m";
    public const string Faint = "\u001b[2m";

    public const string Black = "\u001b[30m";
    public const string Red = "\u001b[31m";
    public const string Green = "\u001b[32m";
    public const string Yellow = "\u001b[33m";
    public const string Blue = "\u001b[34m";
    public const string Magenta = "\u001b[35m";
    public const string Cyan = "\u001b[36m";
    public const string White = "\u001b[37m";

    public const string BrightBlack = "\u001b[90m";

    /// <summary>
    /// This is only a prefix. Appending a colour digit and "m" yields a background code; for
    /// example, "1m" gives ESC[41m, a red background.
    /// </summary>
    public const string Background = "\u001b[4";

    /// <summary>
    /// A red background followed by a white foreground. Both stay active until a reset code is
    /// written.
    /// </summary>
    public const string WhiteOnRed =
        Background + "1m" +
        White;
}
