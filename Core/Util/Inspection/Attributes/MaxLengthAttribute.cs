/*
 * Fails strings longer than the limit: with 5, "abcdef" returns the formatted message and "abcde"
 * returns null. A null string has no length and passes.
 */
using Util.Properties;

namespace Util.Inspection.Attributes;

public class MaxLengthAttribute : ValueValidatorAttribute, IValueValidator<string>, IValueValidator
{
	private readonly int _maxLen;
	public MaxLengthAttribute(int maxLen)
	{
		_maxLen = maxLen;
	}
	public string Validate(string value)
	{
		int? num = value?.Length;
		if (num.GetValueOrDefault() > _maxLen && num.HasValue)
		{
			return string.Format(Resources.Validation_StringMaxLen, value, _maxLen);
		}
		return null;
	}
}
