/*
 * Inclusive integer upper bound: with 10, the value 10 returns null and 11 returns the message,
 * which cites only the limit.
 */
using Util.Properties;

namespace Util.Inspection.Attributes;

public class MaxValueAttribute : ValueValidatorAttribute, IValueValidator<int>, IValueValidator
{
	private readonly int _maxValue;
	public MaxValueAttribute(int maxValue)
	{
		_maxValue = maxValue;
	}
	public string Validate(int value)
	{
		if (value <= _maxValue)
		{
			return null;
		}
		return string.Format(Resources.Validation_MaxValue, _maxValue);
	}
}
