/*
 * Minimum-length check for strings that can also reject blank input.
 */
using Util.Properties;

namespace Util.Inspection.Attributes;

public class MinLengthAttribute : ValueValidatorAttribute, IValueValidator<string>, IValueValidator
{
	private readonly int _minLen;
	private readonly bool _acceptWhiteSpace;
	public MinLengthAttribute(int minLen, bool acceptWhiteSpace = false)
	{
		_minLen = minLen;
		_acceptWhiteSpace = acceptWhiteSpace;
	}
	/// <summary>
	/// Null skips the length test but fails the blank test unless acceptWhiteSpace is set. With
	/// (0), both null and "   " return the message; with (0, true), both pass.
	/// </summary>
	public string Validate(string value)
	{
		int? num = value?.Length;
		if (num.GetValueOrDefault() < _minLen && num.HasValue)
		{
			return string.Format(Resources.Validation_StringMinLen, value, _minLen);
		}
		if (!_acceptWhiteSpace && string.IsNullOrWhiteSpace(value))
		{
			return string.Format(Resources.Validation_StringMinLen, value, _minLen);
		}
		return null;
	}
}
