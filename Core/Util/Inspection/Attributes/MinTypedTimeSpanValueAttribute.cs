/*
 * Lower-bound counterpart of MaxTypedTimeSpanValueAttribute: a TypedTimeSpan that compares less
 * than the limit returns a message naming the limit, and anything else returns null.
 */
using System;
using Util.Properties;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class MinTypedTimeSpanValueAttribute : ValueValidatorAttribute, IValueValidator<TypedTimeSpan>, IValueValidator
{
	private readonly TypedTimeSpan _time;
	public MinTypedTimeSpanValueAttribute(double time, TimeDisplayUnit displayUnit)
	{
		_time = new TypedTimeSpan(time, displayUnit);
	}
	public string Validate(TypedTimeSpan value)
	{
		if (!(value < _time))
		{
			return null;
		}
		return string.Format(Resources.Validation_MinTime, _time);
	}
}
