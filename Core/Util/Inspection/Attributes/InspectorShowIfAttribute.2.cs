/*
 * Names another property, and the value it must hold, for this property to be shown and validated;
 * Validation.Validate reads PropertyName and IfValue to decide whether to skip it.
 */
using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// 指定したプロパティが指定した値のときに、このプロパティを表示・検証の対象にします。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorShowIfAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public InspectorShowIfAttribute(string propertyName)
    {
        if (propertyName == null) throw new ArgumentNullException(nameof(propertyName));
        PropertyName = propertyName;
        // With no value given, the condition defaults to boxed true, so a bool flag property gates
        // this one.
        IfValue = true;
    }
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public InspectorShowIfAttribute(string propertyName, object value)
    {
        if (propertyName == null) throw new ArgumentNullException(nameof(propertyName));
        // Null is refused here, so neither constructor leaves IfValue null.
        if (value == null) throw new ArgumentNullException(nameof(value));
        PropertyName = propertyName;
        IfValue = value;
    }

    /// <summary>
    /// 公開プロパティ名
    /// </summary>
    public string PropertyName { get; }
    /// <summary>
    /// プロパティ値
    /// </summary>
    public object? IfValue { get; }
}
