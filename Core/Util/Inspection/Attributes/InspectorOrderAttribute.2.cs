using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、表示の順序を変えます。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorOrderAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public InspectorOrderAttribute(double order)
    {
        // A double order lets a property be placed between two others, for example at 1.5 between
        // 1 and 2.
        Order = order;
    }

    /// <summary>
    /// 表示順を取得します。
    /// </summary>
    public double Order { get; }
}
