using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    public class MaxValueAttribute : ValueValidatorAttribute, IValueValidator<int>
    {
        private readonly int _maxValue;

        /// <summary>
        /// 検証属性の初期化
        /// </summary>
        /// <param name="maxValue">数の最大値</param>
        public MaxValueAttribute(int maxValue)
        {
            _maxValue = maxValue;
        }

        /// <summary>
        /// 指定された値が最大値以下かを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(int value)
        {
            // Only values strictly greater fail; the maximum itself is allowed.
            return value > _maxValue ? string.Format(Resources.Validation_MaxValue, _maxValue) : null;
        }
    }
}
