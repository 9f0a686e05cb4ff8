using System;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    ///   Custom editor view model that is used to edit any property whose type is string and which has been marked with the [BigTextBoxAttribute] attribute.
    /// </summary>
    public class BigTextBoxEditorViewModel : SingleValueEditor<string>, IUnlabeledInspectorMember
    {
        /// <summary>
        /// Implementing IUnlabeledInspectorMember lets the text box be shown without a property
        /// label.
        /// </summary>
        public BigTextBoxEditorViewModel(IEditable editable) : base(editable)
        {
            if (editable == null)
                throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
        }
    }
}
