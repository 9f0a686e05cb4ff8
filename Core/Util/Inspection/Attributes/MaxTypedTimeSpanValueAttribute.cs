/*
 * Builds its limit from a number and a display unit. It returns a message naming that limit when a
 * TypedTimeSpan compares greater than it, and null otherwise.
 */
using Util.Properties;

namespace Util.Inspection.Attributes;

public class MaxTypedTimeSpanValueAttribute : ValueValidatorAttribute, IValueValidator<TypedTimeSpan>, IValueValidator
{
	private readonly TypedTimeSpan _time;
	public MaxTypedTimeSpanValueAttribute(double time, TimeDisplayUnit displayUnit)
	{
		_time = new TypedTimeSpan(time, displayUnit);
	}
	public string Validate(TypedTimeSpan value)
	{
		if (!(value > _time))
		{
			return null;
		}
		return string.Format(Resources.Validation_MaxTime, _time);
	}
}
