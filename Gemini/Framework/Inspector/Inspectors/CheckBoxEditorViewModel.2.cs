/*
 * Bool editor for the check box view; value handling, change events and validation all come from
 * SingleValueEditor<bool>.
 */
using System;
using Util.Annotations;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class CheckBoxEditorViewModel : SingleValueEditor<bool>
    {
        public CheckBoxEditorViewModel([NotNull] IEditable editable)
            : base(editable)
        {
            if (editable == null) throw new ArgumentNullException(nameof(editable));
        }
    }
}
