using System;

namespace Util.Exceptions
{
    /// <summary>
    /// Emul関連の例外
    /// </summary>
    public class EmulException : Exception
    {
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public EmulException() : base()
        {
        }

        /// <summary>
        /// 指定したメッセージで、<see cref="EmulException"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外原因を説明するエラー メッセージ。</param>
        public EmulException(string message) : base(message)
        {
        }

        /// <summary>
        /// 指定したエラー メッセージと、この例外の原因である内部例外への参照を使用して、
        /// <see cref="EmulException"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外原因を説明するエラー メッセージ。</param>
        /// <param name="inner">現行の例外の原因である例外。inner パラメーターが null 参照の場合は、現行の例外が内部例外を指定するように設定します。</param>
        public EmulException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
