/*
 * Command-line log levels whose numbers equal Microsoft.Extensions.Logging.LogLevel values, so a
 * cast converts between the two.
 */
using Microsoft.Extensions.Logging;

namespace ELROLIA.Common.Framework.CLI;

public enum CLILogLevel
{
    /// <summary>
    /// Aliases share values, so parsing "V" or "Verbose" yields Trace.
    /// </summary>
    Trace = (int)LogLevel.Trace, Verbose = Trace, V = Trace,
    Debug = (int)LogLevel.Debug, D = Debug,
    Information = (int)LogLevel.Information, Info = Information, I = Information,
    Warning = (int)LogLevel.Warning, Warn = Warning, W = Warning,
    Error = (int)LogLevel.Error, Err = Error, E = Error,
    Critical = (int)LogLevel.Critical, Fatal = Critical,
    None = (int)LogLevel.None
}
