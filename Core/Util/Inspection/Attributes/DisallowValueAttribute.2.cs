using System;
using System.Linq;
using Util.Properties;

namespace Util.Inspection.Attributes;

/// <summary>
/// 検証属性
/// </summary>
public class DisallowValueAttribute : ValueValidatorAttribute, IValueValidator<int>
{
    /// <summary>
    /// 検証属性の初期化
    /// </summary>
    /// <param name="values">許可していない数値リスト</param>
    /// <exception cref="ArgumentNullException"><paramref name="values"/> が null です。</exception>
    /// <exception cref="ArgumentException">指定された値の数が0です。</exception>
    public DisallowValueAttribute(params int[] values)
    {
        if (values == null) throw new ArgumentNullException(nameof(values));
        // The array is copied so later changes to the caller's array do not change the rule.
        _values = values.ToArray();
        // An attribute with no listed values is rejected when it is constructed.
        if (!_values.Any()) throw new ArgumentException();
    }

    /// <summary>
    /// 許可していない数値リスト
    /// </summary>
    private readonly int[] _values;

    /// <summary>
    /// 指定された値が許可していない数値かを検証する
    /// </summary>
    /// <param name="value">検証する値</param>
    /// <returns>
    /// 検証に成功した場合は null。
    /// 失敗した場合はエラー内容を示す文字列。
    /// </returns>
    public string? Validate(int value)
    {
        foreach (var v in _values)
        {
            // Example: with [DisallowValue(0, 255)], the value 255 fails and 254 passes.
            if (v == value) return "Invalid value.";
        }

        return null;
    }
}
