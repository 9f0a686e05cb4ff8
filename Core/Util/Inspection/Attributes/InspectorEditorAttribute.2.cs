using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に使用する、任意のエディタを指定します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public abstract class InspectorEditorAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    protected InspectorEditorAttribute()
    {

    }
}
