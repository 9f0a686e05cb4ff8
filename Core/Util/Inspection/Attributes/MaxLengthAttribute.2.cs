using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    public class MaxLengthAttribute : ValueValidatorAttribute, IValueValidator<string>
    {
        /// <summary>
        /// 検証属性の初期化
        /// </summary>
        /// <param name="maxLen">文字列の最大数</param>
        public MaxLengthAttribute(int maxLen)
        {
            _maxLen = maxLen;
        }

        private readonly int _maxLen;

        /// <summary>
        /// 指定された値が最大文字列数を超えていないかを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(string? value)
        {
            var len = value?.Length;

            // A null string gives a null length, and the lifted comparison with null is false, so
            // null passes.
            return len > _maxLen ? string.Format(Resources.Validation_StringMaxLen, _maxLen) : null;
        }
    }
}
