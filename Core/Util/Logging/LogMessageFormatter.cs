/*
 * Builds the text lines the logger writes: plain messages, exception headers, and serial or radio
 * messages tagged with caller, port and channel. LoggerBase uses the two-argument Format when no
 * line number is passed. When a line number is passed, it uses the three-argument overloads for
 * both messages and exceptions.
 */
using System;

namespace Util.Logging
{
    /// <summary>
    ///     ログのフォーマッタ
    /// </summary>
    public class LogMessageFormatter : ILogMessageFormatter
    {
        /// <summary>
        ///     メッセージをフォーマットして返す
        /// </summary>
        /// <param name="message">ログ出力するメッセージ</param>
        /// <param name="callerName">呼出元メンバー名</param>
        /// <returns>フォーマットされたログ出力文字列</returns>
        public string Format(string? message, string callerName)
        {
            // callerName must be non-null even though this overload leaves it out of the output.
            if (callerName == null) throw new ArgumentNullException(nameof(callerName));
            // A null message becomes an empty string, so the result is never null.
            return $"{message ?? ""}";
        }

        /// <summary>
        ///     例外オブジェクトをフォーマットして返す
        /// </summary>
        /// <param name="ex">ログに出力する例外</param>
        /// <param name="callerName">呼出元メンバー名</param>
        /// <param name="callerLineNumber">呼出元行番号</param>
        /// <returns>フォーマットされたログ出力文字列</returns>
        public string Format(Exception ex, string callerName, int callerLineNumber)
        {
            if (ex == null) throw new ArgumentNullException(nameof(ex));
            return $"{callerName}({callerLineNumber}): An exception of type {ex.GetType()} was thrown.";
        }

        /// <summary>
        ///     ポート名に対応したメッセージをフォーマットして返す
        /// </summary>
        /// <param name="message">ログ出力する文字列</param>
        /// <param name="portName">ポート名</param>
        /// <param name="callerName">呼出元メンバー名</param>
        /// <returns>フォーマットされたログ出力文字列</returns>
        public string FormatSerial(string message, string portName, string callerName)
        {
            if (portName == null) throw new ArgumentNullException(nameof(portName));
            if (callerName == null) throw new ArgumentNullException(nameof(callerName));
            // message is not null-checked; a null message interpolates as empty. Example: caller
            // Open, port COM3, message ready gives "[Open] [COM3] ready".
            return $"[{callerName}] [{portName}] {message}";
        }

        /// <summary>
        ///     ポート名、チャネルに対応したメッセージをフォーマットして返す
        /// </summary>
        /// <param name="message">ログ出力する文字列</param>
        /// <param name="portName">ポート名</param>
        /// <param name="channel">チャネル</param>
        /// <param name="callerName">呼出元メンバー名</param>
        /// <returns>フォーマットされたログ出力文字列</returns>
        public string FormatRadio(string message, string portName, int channel, string callerName)
        {
            if (portName == null) throw new ArgumentNullException(nameof(portName));
            if (callerName == null) throw new ArgumentNullException(nameof(callerName));
            // D2 pads the channel to at least two digits: 5 gives [Ch=05], 123 stays [Ch=123], and
            // -5 gives [Ch=-05].
            return $"[{callerName}] [{portName}] [Ch={channel:D2}] {message}";
        }

        /// <summary>
        ///     メッセージをフォーマットして返す
        /// </summary>
        /// <param name="message">ログ出力するメッセージ</param>
        /// <param name="callerName">呼出元メンバー名</param>
        /// <param name="callerLineNumber">呼出元行番号</param>
        /// <returns>フォーマットされたログ出力文字列</returns>
        public string Format(string message, string callerName, int callerLineNumber)
        {
            if (callerName == null) throw new ArgumentNullException(nameof(callerName));
            return $"[{callerName}:{callerLineNumber}] {message}";
        }
    }
}
