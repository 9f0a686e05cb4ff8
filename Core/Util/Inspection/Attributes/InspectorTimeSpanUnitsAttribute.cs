/*
 * Property attribute listing the TimeDisplayUnit values a time-span property may be shown in. The
 * units are copied into a set, so a repeated unit appears once and no arguments give an empty set.
 * AllowedUnits enumerates them in set order, which need not match argument order.
 */
using System;
using System.Collections.Generic;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorTimeSpanUnitsAttribute : Attribute
{
	private readonly HashSet<TimeDisplayUnit> _allowedUnits;
	public IEnumerable<TimeDisplayUnit> AllowedUnits => _allowedUnits ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Util.TimeDisplayUnit> Util.Inspection.Attributes.InspectorTimeSpanUnitsAttribute::AllowedUnits()' is null.");
	public InspectorTimeSpanUnitsAttribute(params TimeDisplayUnit[] allowedUnits)
	{
		if (allowedUnits == null)
		{
			throw new ArgumentNullException("allowedUnits", "[NullGuard] allowedUnits is null.");
		}
		_allowedUnits = new HashSet<TimeDisplayUnit>();
		foreach (TimeDisplayUnit item in allowedUnits)
		{
			_allowedUnits.Add(item);
		}
	}
}
