/*
 * Property attribute that keeps its constructor arguments as an object array. With no arguments
 * IncludeItems is empty, while a single explicit null binds to the array itself and throws
 * ArgumentNullException.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorIncludeAttribute : Attribute
{
	private readonly object[] _includeItems;
	public object[] IncludeItems => _includeItems ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Object[] Util.Inspection.Attributes.InspectorIncludeAttribute::IncludeItems()' is null.");
	public InspectorIncludeAttribute(params object[] includeItems)
	{
		if (includeItems == null)
		{
			throw new ArgumentNullException("includeItems", "[NullGuard] includeItems is null.");
		}
		_includeItems = includeItems;
	}
}
