using System;
using System.Text.RegularExpressions;
using Util.Properties;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class ValidateAsEmailAttribute : Attribute, IValueValidator<string>, IValueValidator
{
	private readonly Regex _regex = new Regex("^\\S+@\\S+\\.\\S+$");
	public string Validate(string value)
	{
		// Null fails here, unlike the length validators, which let null pass.
		if (value == null)
		{
			return Resources.Validation_InvalidEmailMessage;
		}
		if (!_regex.Match(value).Success)
		{
			return Resources.Validation_InvalidEmailMessage;
		}
		return null;
	}
}
