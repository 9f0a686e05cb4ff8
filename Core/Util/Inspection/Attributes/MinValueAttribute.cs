/*
 * Inclusive integer lower bound: with 0, the value 0 returns null and -1 returns the message
 * citing the limit.
 */
using Util.Properties;

namespace Util.Inspection.Attributes;

public class MinValueAttribute : ValueValidatorAttribute, IValueValidator<int>, IValueValidator
{
	private readonly int _minValue;
	public MinValueAttribute(int minValue)
	{
		_minValue = minValue;
	}
	public string Validate(int value)
	{
		if (value >= _minValue)
		{
			return null;
		}
		return string.Format(Resources.Validation_MinValue, _minValue);
	}
}
