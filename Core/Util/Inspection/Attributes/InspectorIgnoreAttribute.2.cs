using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを編集不可にする属性
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorIgnoreAttribute : Attribute
{
    /// <summary>
    /// <see cref="InspectorIgnoreAttribute"/> の初期化
    /// </summary>
    public InspectorIgnoreAttribute()
    {
        
    }
}
