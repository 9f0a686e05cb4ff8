using System;
using System.Linq;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、指定した範囲から選択させるリストエディタなどを使用するよう指定します。
/// </summary>
public class InspectorListRangeEditorAttribute : InspectorListEditorAttribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="minValue">候補値の最小値</param>
    /// <param name="maxValue">候補値の最大値</param>
    public InspectorListRangeEditorAttribute(int minValue, int maxValue)
        : base(Enumerable.Range(minValue, maxValue - minValue + 1).ToArray())
    {
        
    }
}
