/*
 * Checks a string against a loose pattern: non-whitespace, an @, more non-whitespace, a dot, then
 * non-whitespace to the end.
 */
using System;
using System.Text.RegularExpressions;
using Util.Properties;

namespace Util.Inspection.Attributes;

/// <summary>
/// 入力値が正しいEmailの形式でなければエラー扱いにするための検証属性。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ValidateAsEmailAttribute : Attribute, IValueValidator<string>
{
    /// <summary>
    /// Emailの正規表現
    /// </summary>
    private readonly Regex _regex = new("^\\S+@\\S+\\.\\S+$");

    /// <summary>
    /// 指定された値が正しいEmail形式かを検証する。
    /// </summary>
    /// <param name="value">検証する値</param>
    /// <returns>
    /// 検証に成功した場合は null。
    /// 失敗した場合はエラー内容を示す文字列。
    /// </returns>
    public string? Validate(string? value)
    {
        // Null is reported as invalid here; Regex.Match would throw on null.
        if (value is null)
            return Resources.Validation_InvalidEmailMessage;

        var match = _regex.Match(value);
        if (!match.Success)
            return Resources.Validation_InvalidEmailMessage;

        return null;
    }
}
