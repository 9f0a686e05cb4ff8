using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、指定した要素以外を表示するコレクションエディタなどを使用するよう指定します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorIfDebugAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="exceptItems">候補に含めない項目</param>
    /// <exception cref="ArgumentNullException"><paramref name="exceptItems"/> が null です。</exception>
    public InspectorIfDebugAttribute(params object[] exceptItems)
    {
        if (exceptItems == null) throw new ArgumentNullException(nameof(exceptItems));
        // The array is stored as given and is not copied.
        ExceptItems = exceptItems;
    }

    /// <summary>
    /// 非表示にするアイテムを取得します。
    /// </summary>
    public object[] ExceptItems { get; }
}
