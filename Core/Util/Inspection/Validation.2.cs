/*
 * Walks an object's properties through TypeDescriptor and yields each non-blank validator message.
 * A property is skipped when a show-if condition hides it or when it carries the ignore attribute.
 * Because the method is an iterator, none of it runs until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Util.Inspection
{
    /// <summary>
    /// バリデーションのユーティリティメソッドを提供します。
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// obj のプロパティを検証し、検証に失敗した場合はその原因をメッセージとして yield で返します。
        /// 検証に成功した場合は何も返しません。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IEnumerable<string> Validate(object obj)
        {
            // Being inside an iterator, this null check runs on the first MoveNext, not when
            // Validate is called.
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            var properties = TypeDescriptor.GetProperties(obj);
            foreach (PropertyDescriptor property in properties)
            {
                if (property == null) continue;
                var showIfAttribute = property.Attributes.OfType<Attributes.InspectorShowIfAttribute>().FirstOrDefault();
                if (showIfAttribute is not null)
                {
                    // The named property is expected to exist; a name that is not found gives
                    // null, and GetValue on the next line then throws.
                    var propertyShowIf = properties.Find(showIfAttribute.PropertyName, false)!;
                    var value = propertyShowIf.GetValue(obj);

                    // A null controlling value does not hide the property; only a non-null value
                    // unequal to IfValue skips it. Example: with IfValue true, a flag of false
                    // skips and null still validates.
                    if (value is not null && !value.Equals(showIfAttribute.IfValue))
                    {
                        continue;
                    }
                }

                // IgnoreAttributeが設定してある場合は検証を行わない
                if (property.Attributes.OfType<Attributes.InspectorIgnoreAttribute>().FirstOrDefault() != null) continue;

                // 値の検証処理を行うアトリビュートのみを対象とする
                var validators = property.Attributes.OfType<IValueValidator>().ToList();
                if (!validators.Any()) continue;

                // The value is read once and shared by every validator on the property.
                object? value2 = property.GetValue(obj);
                foreach (var validator in validators)
                {
                    string? result = validator.Validate(value2);
                    // Null, empty or whitespace-only results count as success.
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        yield return result;
                    }
                }
            }
        }
    }
}
