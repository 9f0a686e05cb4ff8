/*
 * Fails only null and the empty string; whitespace strings, zero and all other values pass.
 */
using Util.Properties;

namespace Util.Inspection.Attributes;

public class RequiredAttribute : ValueValidatorAttribute, IValueValidator
{
	public string Validate(object value)
	{
		if (value == null)
		{
			return Resources.Validation_Required;
		}
		if (value is string { Length: 0 })
		{
			return Resources.Validation_Required;
		}
		return null;
	}
}
