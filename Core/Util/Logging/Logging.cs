using System;
using System.Collections.Generic;
using System.Reflection;
using NLog;

namespace Util.Logging;

/// <summary>
///     ロギング処理
/// </summary>
public static class Logging
{
    /// <summary>
    ///     ロギング処理を初期化する
    /// </summary>
    public static void Initialize()
    {
        Log.Debug("Initialized.");
    }

    /// <summary>
    ///     ログにロガー名をつけて取得する
    /// </summary>
    /// <param name="loggerName">ロガー名</param>
    /// <returns>ログを取得する</returns>
    public static ILogger GetLogger(string loggerName)
    {
        // One wrapper is cached per name, so later calls with the same name return the same
        // instance.
        if (loggerName == null) throw new ArgumentNullException(nameof(loggerName));

        // The cache is a plain Dictionary, so lookups and inserts are done under a lock.
        lock (Loggers)
        {
            return Loggers.ContainsKey(loggerName)
                ? Loggers[loggerName]
                : Loggers[loggerName] = new LoggerBase(LogManager.GetLogger(loggerName), Formatter);
        }
    }

    /// <summary>
    ///     ログにクラス名をつけて取得する
    /// </summary>
    /// <param name="type">ロガー名</param>
    /// <returns>ログを取得する</returns>
    public static ILogger GetLogger(Type type)
    {
        // A null type maps to the logger name "null" instead of throwing.
        string loggerName = type?.FullName;
        if (loggerName is null) loggerName = "null";

        return GetLogger(loggerName);
    }

    /// <summary>
    ///     全ての名前付きロガー
    /// </summary>
    private static readonly Dictionary<string, ILogger> Loggers = new();

    /// <summary>
    ///     LogMessageFormatter
    /// </summary>
    private static readonly LogMessageFormatter Formatter = new();

    /// <summary>
    /// This field is declared after Loggers and Formatter so that both are already set when the
    /// static initializer calls GetLogger.
    /// </summary>
    private static readonly ILogger Log = GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
}
