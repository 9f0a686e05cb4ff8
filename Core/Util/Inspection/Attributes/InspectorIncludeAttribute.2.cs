/*
 * Marks a property with the only items a collection-style editor should offer.
 */
using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、指定した要素のみを表示するコレクションエディタなどを使用するよう指定します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorIncludeAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="includeItems">候補に含める項目</param>
    public InspectorIncludeAttribute(params object[] includeItems)
    {
        // A params call with no arguments gives an empty array, which is accepted; only an
        // explicit null is rejected.
        if (includeItems == null) throw new ArgumentNullException(nameof(includeItems));
        IncludeItems = includeItems;
    }

    /// <summary>
    /// 表示するアイテムを取得します。
    /// </summary>
    public object[] IncludeItems { get; }
}
