/*
 * Expands an inclusive integer range into list choices: (1, 5) gives the five values 1 to 5, a max
 * one below min gives none, and any lower max makes Enumerable.Range throw.
 */
using System.Linq;

namespace Util.Inspection.Attributes;

public class InspectorListRangeEditorAttribute : InspectorListEditorAttribute
{
	public InspectorListRangeEditorAttribute(int minValue, int maxValue)
		: base(Enumerable.Range(minValue, maxValue - minValue + 1).ToArray())
	{
	}

	public InspectorListRangeEditorAttribute(int minValue, int maxValue, string format)
		: base(format, Enumerable.Range(minValue, maxValue - minValue + 1).ToArray())
	{
	}
}
