using System;
using System.Collections.Generic;
using System.Linq;

namespace Util.Inspection.Attributes;
/// <summary>
/// プロパティを表示時に、指定したリストより選択させるリストエディタなどを使用するよう指定します。
/// </summary>
public class InspectorListEditorAttribute : InspectorEditorAttribute
{
    /// <summary>
    /// データ値変更画面の表示時、コンボボックスへの値入力エリアを活性化するかを取得、設定します。
    /// </summary>
    public bool CanSearch { get; set; }

    /// <summary>
    /// データ値の配列を取得します。
    /// </summary>
    public IEnumerable<object> Values { get; }

    /// <summary>
    /// コンボボックスに表示するフォーマットを取得します。（%d に数値を差し込みます）
    /// </summary>
    public string? Format { get; }
    /// <summary>
    /// 候補値の数を取得します。
    /// </summary>
    public int Count => Values.Count();

    /// <summary>
    /// 値が 0 のときの表示名を取得、設定します。
    /// </summary>
    public string ZeroDisplayName { get; set; }

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="values">表示する候補値の配列</param>
    /// <exception cref="ArgumentNullException"><paramref name="values"/> が null です。</exception>
    public InspectorListEditorAttribute(params int[] values)
    {
        if (values == null) throw new ArgumentNullException(nameof(values));
        // The ints are boxed into objects so the list can hold values of any type.
        Values = values.Cast<object>().ToList();
    }

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="format">表示する候補値のフォーマット（%d に数値を差し込みます）</param>
    /// <param name="values">表示する候補値の配列</param>
    /// <exception cref="ArgumentNullException"><paramref name="format"/> が null です。</exception>
    /// <exception cref="ArgumentNullException"><paramref name="values"/> が null です。</exception>
    public InspectorListEditorAttribute(string format, params int[] values)
    {
        if (format == null) throw new ArgumentNullException(nameof(format));
        if (values == null) throw new ArgumentNullException(nameof(values));
        // Format is set only by this overload; the int-only constructor leaves it null.
        Format = format;
        Values = values.Cast<object>().ToList();
    }
}
