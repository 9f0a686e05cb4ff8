/*
 * Editor attribute that stores a fixed list of choices, built either from integers with an
 * optional format string or from arbitrary objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Util.Inspection.Attributes;

public class InspectorListEditorAttribute : InspectorEditorAttribute
{
	private readonly IEnumerable<object> _values;
	public bool CanSearch { get; set; }
	public IEnumerable<object> Values => _values ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<System.Object> Util.Inspection.Attributes.InspectorListEditorAttribute::Values()' is null.");
	public string Format { get; }
	public int Count => Values.Count();
	public string ZeroDisplayName { get; set; }
	/// <summary>
	/// Integer lists are boxed into a new List&lt;object&gt;, while the object overload keeps the
	/// given array. ("{0} ms", 10, 20) picks the format overload, giving Format "{0} ms" and Values
	/// 10 and 20. With either of the other two constructors, Format stays null.
	/// </summary>
	public InspectorListEditorAttribute(params int[] values)
	{
		if (values == null)
		{
			throw new ArgumentNullException("values", "[NullGuard] values is null.");
		}
		_values = values.Cast<object>().ToList();
	}
	public InspectorListEditorAttribute(string format, params int[] values)
	{
		if (format == null)
		{
			throw new ArgumentNullException("format", "[NullGuard] format is null.");
		}
		if (values == null)
		{
			throw new ArgumentNullException("values", "[NullGuard] values is null.");
		}
		Format = format;
		_values = values.Cast<object>().ToList();
	}
	public InspectorListEditorAttribute(params object[] values)
	{
		if (values == null)
		{
			throw new ArgumentNullException("values", "[NullGuard] values is null.");
		}
		_values = values;
	}
}
