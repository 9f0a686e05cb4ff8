using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NLog;

namespace Util.Logging;

/// <summary>
///     ログ出力を扱います
/// </summary>
public class LoggerBase : ILogger
{
    /// <summary>
    ///     ログ
    /// </summary>
    public Logger Log { get; }

    /// <summary>
    ///     ログのフォーマッタ
    /// </summary>
    public ILogMessageFormatter Formatter { get; }

    /// <summary>
    ///     Traceレベルのログ出力を行っている場合はtrue
    /// </summary>
    public bool IsTraceEnabled => Log.IsTraceEnabled;

    /// <summary>
    ///     Debugレベルのログ出力を行っている場合はtrue
    /// </summary>
    public bool IsDebugEnabled => Log.IsDebugEnabled;

    /// <summary>
    ///     Infoレベルのログ出力を行っている場合はtrue
    /// </summary>
    public bool IsInfoEnabled => Log.IsInfoEnabled;

    /// <summary>
    ///     Warnレベルのログ出力を行っている場合はtrue
    /// </summary>
    public bool IsWarnEnabled => Log.IsWarnEnabled;

    /// <summary>
    ///     Errorレベルのログ出力を行っている場合はtrue
    /// </summary>
    public bool IsErrorEnabled => Log.IsErrorEnabled;

    /// <summary>
    ///     Fatalレベルのログ出力を行っている場合はtrue
    /// </summary>
    public bool IsFatalEnabled => Log.IsFatalEnabled;

    /// <summary>
    ///     ファイルにログをきろくするためのLoggerを受け取る
    /// </summary>
    /// <param name="log">Logger</param>
    /// <param name="formatter">ログのフォーマッタ</param>
    public LoggerBase(Logger log, ILogMessageFormatter formatter)
    {
        // A missing logger or formatter fails here at construction, so no logging call later has
        // to check for null.
        Log = log ?? throw new ArgumentNullException(nameof(log));
        Formatter = formatter ?? throw new ArgumentNullException(nameof(formatter));
    }

    /// <summary>
    ///     Traceメソッドを解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="callerLineNumber">呼出元行番号</param>
    /// <param name="callerName">呼出元メンバー名</param>
    public void Trace(string message = "", int callerLineNumber = -1, string callerName = "")
    {
        // Unlike the other levels, Trace has no caller attributes and no enabled check, so the
        // message is formatted even when Trace output is off, and the line defaults to -1 unless
        // the caller passes one.
        string msg = Formatter.Format(message, callerName, callerLineNumber);
        Log.Trace(msg);
    }

    /// <summary>
    ///     StackTraceをトレース出力する
    /// </summary>
    public void StackTrace()
    {
        // The check comes first because building a StackTrace walks every frame, which is costly
        // when the output would be dropped anyway.
        if (!IsTraceEnabled) return;
        var stackTrace = new StackTrace();
        Log.Trace($"Stack trace:\n{stackTrace}");
    }

    /// <summary>
    ///     Debugメソッド（メッセージ引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    public void Debug(string message, [CallerMemberName] string callerName = "")
    {
        // The enabled check comes before formatting so a disabled level costs no string building.
        if (!IsDebugEnabled) return;
        string msg = Formatter.Format(message, callerName);
        Log.Debug(msg);
    }

    /// <summary>
    ///     Debugメソッド（例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Debug(Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // A null exception throws even when Debug is disabled, because the null check runs before
        // the level check.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsDebugEnabled) return;

        // The exception overloads of Format write only the caller, the line and the exception
        // type; the exception itself is passed to NLog next to the message.
        string msg = Formatter.Format(ex, callerName, callerLineNumber);
        Log.Debug(ex, msg);
    }

    /// <summary>
    ///     Debugメソッド（メッセージ引数＋例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Debug(string message, Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsDebugEnabled) return;

        // With both a message and an exception, the message overload of Format is used, giving
        // "[Caller:Line] message".
        string msg = Formatter.Format(message, callerName, callerLineNumber);
        Log.Debug(ex, msg);
    }

    #region Info系


    /// <summary>
    ///     Infoメソッド（メッセージ引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    public void Info(string message, [CallerMemberName] string callerName = "")
    {
        // Message-only overloads record the member name but no line number, and the formatter
        // leaves both out of the text.
        if (!IsInfoEnabled) return;

        string msg = Formatter.Format(message, callerName);
        Log.Info(msg);
    }

    /// <summary>
    ///     Infoメソッド（例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Info(Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // The null check comes before the level check, so passing null throws whether or not Info
        // output is on.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsInfoEnabled) return;
        string msg = Formatter.Format(ex, callerName, callerLineNumber);
        Log.Info(ex, msg);
    }

    /// <summary>
    ///     Infoメソッド（メッセージ引数＋例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Info(string message, Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsInfoEnabled) return;
        string msg = Formatter.Format(message, callerName, callerLineNumber);
        Log.Info(ex, msg);
    }

    #endregion

    #region Warn系

    /// <summary>
    ///     Warnメソッド（メッセージ引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    public void Warn(string message, [CallerMemberName] string callerName = "")
    {
        if (!IsWarnEnabled) return;
        string msg = Formatter.Format(message, callerName);
        Log.Warn(msg);
    }

    /// <summary>
    ///     Warnメソッド（例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Warn(Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // The formatted text and the exception object are handed to NLog together, so the
        // exception and its stack are part of the Warn entry.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsWarnEnabled) return;
        string msg = Formatter.Format(ex, callerName, callerLineNumber);
        Log.Warn(ex, msg);
    }

    /// <summary>
    ///     Warnメソッド（メッセージ引数＋例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Warn(string message, Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // As with the other Warn overload, the message text and the exception object reach NLog
        // together.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsWarnEnabled) return;
        string msg = Formatter.Format(message, callerName, callerLineNumber);
        Log.Warn(ex, msg);
    }

    #endregion

    #region Error系

    /// <summary>
    ///     Errorメソッド（メッセージ引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    public void Error(string message, [CallerMemberName] string callerName = "")
    {
        if (!IsErrorEnabled) return;
        string msg = Formatter.Format(message, callerName);
        Log.Error(msg);
    }

    /// <summary>
    ///     Errorメソッド（例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Error(Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // Error writes two entries: the formatted text first, then the exception on its own.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsErrorEnabled) return;
        string msg = Formatter.Format(ex, callerName, callerLineNumber);
        Log.Error(msg);
        Log.Error(ex);
    }

    /// <summary>
    ///     Errorメソッド（メッセージ引数＋例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Error(string message, Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // Two entries are written: the caller-tagged message, then the exception.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsErrorEnabled) return;
        string msg = Formatter.Format(message, callerName, callerLineNumber);
        Log.Error(msg);
        Log.Error(ex);
    }

    #endregion

    #region Fatal系

    /// <summary>
    ///     Fatalメソッド（メッセージ引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    public void Fatal(string message, [CallerMemberName] string callerName = "")
    {
        if (!IsFatalEnabled) return;
        string msg = Formatter.Format(message, callerName);
        Log.Fatal(msg);
    }

    /// <summary>
    ///     Fatalメソッド（例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Fatal(Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        // Fatal hands the exception and the text to NLog in a single call, as Debug and Info do.
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsFatalEnabled) return;
        string msg = Formatter.Format(ex, callerName, callerLineNumber);
        Log.Fatal(ex, msg);
    }

    /// <summary>
    ///     Fatalメソッド（メッセージ引数＋例外オブジェクト引数あり）を解析して出力
    /// </summary>
    /// <param name="message">ログメッセージ</param>
    /// <param name="ex">ログに出力する例外</param>
    /// <param name="callerName">呼出元メンバー名（CallerMemberNameより自動設定される）</param>
    /// <param name="callerLineNumber">呼出元行番号（CallerMemberNameより自動設定される）</param>
    public void Fatal(string message, Exception ex, [CallerMemberName] string callerName = "",
        [CallerLineNumber] int callerLineNumber = -1)
    {
        if (ex == null) throw new ArgumentNullException(nameof(ex));
        if (!IsFatalEnabled) return;
        string msg = Formatter.Format(message, callerName, callerLineNumber);
        Log.Fatal(ex, msg);
    }

    #endregion
}
