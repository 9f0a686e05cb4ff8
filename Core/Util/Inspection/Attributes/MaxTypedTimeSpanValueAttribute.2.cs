using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    public class MaxTypedTimeSpanValueAttribute : ValueValidatorAttribute, IValueValidator<TypedTimeSpan>
    {
        private readonly TypedTimeSpan _time;

        /// <summary>
        /// 検証属性の初期化
        /// </summary>
        /// <param name="time">時間の最大数</param>
        /// <param name="displayUnit">表示対象単位</param>
        public MaxTypedTimeSpanValueAttribute(double time, TimeDisplayUnit displayUnit)
        {
            _time = new TypedTimeSpan(time, displayUnit);
        }

        /// <summary>
        /// 指定された値が最大時間を超えていないかを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(TypedTimeSpan value)
        {
            // Only values strictly greater than the limit fail, so a value equal to the maximum
            // passes.
            return value > _time ? string.Format(Resources.Validation_MaxTime, _time) : null;
        }
    }
}
