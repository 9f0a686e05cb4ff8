using System;
using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MinTypedTimeSpanValueAttribute : ValueValidatorAttribute, IValueValidator<TypedTimeSpan>
    {
        private readonly TypedTimeSpan _time;

        /// <summary>
        /// 検証属性の初期化
        /// </summary>
        /// <param name="time">最小時間</param>
        /// <param name="displayUnit">表示単位</param>
        public MinTypedTimeSpanValueAttribute(double time, TimeDisplayUnit displayUnit)
        {
            _time = new TypedTimeSpan(time, displayUnit);
        }

        /// <summary>
        /// 指定された値が最小時間未満でないかを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(TypedTimeSpan value)
        {
            // Only values strictly less than the limit fail; the minimum itself passes.
            return value < _time ? string.Format(Resources.Validation_MinTime, _time) : null;
        }
    }
}
