using Util.Inspection.Attributes;
using Util.Properties;

namespace Util.Inspection.Attributes
{
    /// <summary>
    /// 検証属性
    /// </summary>
    public class RequiredAttribute : ValueValidatorAttribute, IValueValidator
    {
        /// <summary>
        /// 指定された値が必須項目であるかを検証する
        /// </summary>
        /// <param name="value">検証する値</param>
        /// <returns>
        /// 検証に成功した場合は null。
        /// 失敗した場合はエラー内容を示す文字列。
        /// </returns>
        public string? Validate(object? value)
        {
            if (value is null)
                return Resources.Validation_Required;

            // An empty string fails, but a string of only spaces passes.
            return value is string s && s.Length == 0 ? Resources.Validation_Required : null;
        }
    }
}
