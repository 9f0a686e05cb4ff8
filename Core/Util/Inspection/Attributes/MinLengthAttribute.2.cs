/*
 * Fails strings shorter than a minimum and, unless whitespace is accepted, strings that are null,
 * empty or whitespace-only; both failures return the same minimum-length message.
 */
using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    public class MinLengthAttribute : ValueValidatorAttribute, IValueValidator<string>
    {
        private readonly int _minLen;
        private readonly bool _acceptWhiteSpace;

        /// <summary>
        /// 検証属性の初期化
        /// </summary>
        /// <param name="minLen">文字列の最小数</param>
        /// <param name="acceptWhiteSpace">空白文字を受け入れるか否か</param>
        public MinLengthAttribute(int minLen, bool acceptWhiteSpace = false)
        {
            _minLen = minLen;
            _acceptWhiteSpace = acceptWhiteSpace;
        }

        /// <summary>
        /// 指定された値が最小文字列数以上かどうかを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(string? value)
        {
            // len is null when value is null, and a lifted comparison with null is false, so a
            // null value skips the length check and is caught only by the whitespace test.
            var len = value?.Length;
            if (len < _minLen)
            {
                return string.Format(Resources.Validation_StringMinLen, _minLen);
            }
            else if (!_acceptWhiteSpace)
            {
                // With acceptWhiteSpace true, null and blank strings pass. Example: minLen 3 and
                // value "   " pass the length check at 3 but fail here.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return string.Format(Resources.Validation_StringMinLen, _minLen);
                }
            }

            return null;
        }
    }
}
