/*
 * Names another property and the value or values it is compared against. The one-argument form
 * uses true, and several values are stored together as one object array in IfValue.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorShowIfAttribute : Attribute
{
	private readonly string _propertyName;
	public string PropertyName => _propertyName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Inspection.Attributes.InspectorShowIfAttribute::PropertyName()' is null.");
	public object IfValue { get; }
	public InspectorShowIfAttribute(string propertyName)
	{
		if (propertyName == null)
		{
			throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");
		}
		_propertyName = propertyName;
		IfValue = true;
	}
	public InspectorShowIfAttribute(string propertyName, object value)
	{
		if (propertyName == null)
		{
			throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");
		}
		if (value == null)
		{
			throw new ArgumentNullException("value", "[NullGuard] value is null.");
		}
		_propertyName = propertyName;
		IfValue = value;
	}
	/// <summary>
	/// ("Name", 5) binds to the single-value constructor, because the normal form beats the params
	/// form. ("Name", null) binds here with a null array and throws.
	/// </summary>
	public InspectorShowIfAttribute(string propertyName, params object[] values)
	{
		if (propertyName == null)
		{
			throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");
		}
		if (values == null)
		{
			throw new ArgumentNullException("values", "[NullGuard] values is null.");
		}
		_propertyName = propertyName;
		IfValue = values;
	}
}
