/*
 * Property attribute whose Modify marks the given editor read-only; passing a null editor throws.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorReadOnlyAttribute : Attribute, IEditorModifier
{
	public void Modify(IEditor editor)
	{
		if (editor == null)
		{
			throw new ArgumentNullException("editor", "[NullGuard] editor is null.");
		}
		editor.IsReadOnly = true;
	}
}
