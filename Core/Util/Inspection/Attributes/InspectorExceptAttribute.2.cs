using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、指定した要素以外を表示するコレクションエディタなどを使用するよう指定します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorExceptAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="exceptItems">表示しない項目</param>
    /// <exception cref="ArgumentNullException"><paramref name="exceptItems"/> が null です。</exception>
    public InspectorExceptAttribute(params object[] exceptItems)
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
