using System;
using System.Collections.Generic;

namespace Util.Inspection.Attributes;

/// <summary>
/// TypedTimeSpan 型のプロパティを表示時に、指定した単位で表示します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorTimeSpanUnitsAttribute : Attribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="allowedUnits">表示・編集可能な単位</param>
    /// <exception cref="ArgumentNullException"><paramref name="allowedUnits"/> が null です。</exception>
    public InspectorTimeSpanUnitsAttribute(params TimeDisplayUnit[] allowedUnits)
    {
        if (allowedUnits == null) throw new ArgumentNullException(nameof(allowedUnits));

        // A HashSet drops repeated units, so AllowedUnits holds each unit once, in no guaranteed
        // order.
        _allowedUnits = new HashSet<TimeDisplayUnit>();

        foreach (var unit in allowedUnits)
        {
            _allowedUnits.Add(unit);
        }
    }

    /// <summary>
    /// 表示・編集可能な単位を保持します。
    /// </summary>
    private readonly HashSet<TimeDisplayUnit> _allowedUnits;

    /// <summary>
    /// 表示・編集可能な単位を取得します。
    /// </summary>
    public IEnumerable<TimeDisplayUnit> AllowedUnits => _allowedUnits;
}
