using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    public class MinValueAttribute : ValueValidatorAttribute, IValueValidator<int>
    {
        /// <summary>
        /// 検証属性の初期化
        /// </summary>
        /// <param name="minValue">数の最小数</param>
        public MinValueAttribute(int minValue)
        {
            _minValue = minValue;
        }

        private readonly int _minValue;

        /// <summary>
        /// 指定された値が最小数未満でないかを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(int value)
        {
            // Only values strictly less fail; the minimum itself is allowed.
            return value < _minValue ? string.Format(Resources.Validation_MinValue, _minValue) : null;
        }
    }
}
