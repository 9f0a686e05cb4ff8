using System;

namespace Util.Exceptions
{
    /// <summary>
    /// みつかなかったを表す例外
    /// </summary>
    [Serializable]
    public class ExtractHashException : Exception
    {
        /// <summary>
        /// パラメータで受け取った文字列を使って<see cref="ExtractHashException"/>を初期化する
        /// </summary>
        /// <param name="s">Exceptionクラスに設定する文字列</param>
        public ExtractHashException(string s) : base(s)
        {
            
        }
    }
}
