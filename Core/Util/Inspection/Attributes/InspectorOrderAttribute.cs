/*
 * Attaches one double Order value to a property, fixed at construction.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorOrderAttribute : Attribute
{
	public double Order { get; }
	public InspectorOrderAttribute(double order)
	{
		Order = order;
	}
}
