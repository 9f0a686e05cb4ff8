/*
 * Boolean editor that takes all its behavior from SingleValueEditor and adds only a null check on
 * the editable.
 */
using System;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class CheckBoxEditorViewModel : SingleValueEditor<bool>
	{
		public CheckBoxEditorViewModel(IEditable editable) : base(editable)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
		}
	}
}
