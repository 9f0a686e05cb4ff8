using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// IValueValidator のマーカーインターフェイスとして使用し、
/// バリデーション処理を実装した属性であることを表します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ValueValidatorAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public ValueValidatorAttribute()
    {
    }
}
