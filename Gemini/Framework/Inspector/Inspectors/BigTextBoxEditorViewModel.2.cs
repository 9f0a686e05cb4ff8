/*
 * String editor with the IUnlabeledInspectorMember marker interface; all value handling, events
 * and validation come unchanged from SingleValueEditor<string>.
 */
using System;
using Util.Annotations;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Multi line editor and viewer.
    /// </summary>
    public class BigTextBoxEditorViewModel : SingleValueEditor<string>, IUnlabeledInspectorMember
    {
        public BigTextBoxEditorViewModel([NotNull] IEditable editable)
            : base(editable)
        {
            if (editable == null) throw new ArgumentNullException(nameof(editable));
        }
    }
}
