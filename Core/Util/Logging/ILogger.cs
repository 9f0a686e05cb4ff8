using System;
using System.Runtime.CompilerServices;

namespace Util.Logging;

/// <summary>
///     ログ出力のインターフェース (implemented by LoggerBase)
/// </summary>
public interface ILogger
{
    bool IsDebugEnabled { get; }

    void Trace(string message = "", int callerLineNumber = -1, string callerName = "");

    void Debug(string message, [CallerMemberName] string callerName = "");
    void Debug(Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);
    void Debug(string message, Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);

    void Info(string message, [CallerMemberName] string callerName = "");
    void Info(string message, Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);

    void Warn(string message, [CallerMemberName] string callerName = "");

    void Error(string message, [CallerMemberName] string callerName = "");
    void Error(Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);
    void Error(string message, Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);

    void Fatal(string message, [CallerMemberName] string callerName = "");
    void Fatal(Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);
    void Fatal(string message, Exception ex, [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = -1);
}
