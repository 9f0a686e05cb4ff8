using System;

namespace Util.Logging;

/// <summary>
///     ログのフォーマッタのインターフェース (implemented by LogMessageFormatter)
/// </summary>
public interface ILogMessageFormatter
{
    string Format(string? message, string callerName);
    string Format(Exception ex, string callerName, int callerLineNumber);
    string Format(string message, string callerName, int callerLineNumber);
}
