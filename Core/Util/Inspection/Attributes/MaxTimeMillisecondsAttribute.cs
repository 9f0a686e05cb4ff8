/*
 * Rejects time spans longer than a millisecond limit. A TypedTimeSpan is checked through its
 * TimeSpan, and the object overload dispatches on the runtime type.
 */
using System;
using Util.Properties;

namespace Util.Inspection.Attributes;

public class MaxTimeMillisecondsAttribute : ValueValidatorAttribute, IValueValidator<TypedTimeSpan>, IValueValidator, IValueValidator<TimeSpan>
{
	private readonly int _maxMillis;
	public MaxTimeMillisecondsAttribute(int maxMillis)
	{
		_maxMillis = maxMillis;
	}
	public string Validate(TypedTimeSpan value)
	{
		return Validate(value.TimeSpan);
	}
	public string Validate(TimeSpan value)
	{
		// A value equal to the limit passes: with 500, exactly 500 ms returns null, while 500.5 ms
		// returns the message citing "500 ms".
		if (!(value.TotalMilliseconds > _maxMillis))
		{
			return null;
		}
		return $"{string.Format(Resources.Validation_MaxValue, $"{_maxMillis} ms")}";
	}
	public string Validate(object value)
	{
		if (value is TimeSpan timeSpan)
		{
			return Validate(timeSpan);
		}
		if (value is TypedTimeSpan time)
		{
			return Validate(time);
		}
		throw new NotImplementedException();
	}
}
