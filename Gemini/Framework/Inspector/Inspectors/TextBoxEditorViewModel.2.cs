/*
 * Text-box editor for a single value that picks a watermark hint based on the property being
 * edited.
 */
using System;
using Gemini.Framework.Localization;
using NullGuard;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class TextBoxEditorViewModel<TValue> : SingleValueEditor<TValue>
    {
        private string _watermark;

        public string Watermark
        {
            get { return _watermark; }
            set
            {
                if (string.Equals(_watermark, value))
                    return;
                    
                _watermark = value;
                OnPropertyChanged(nameof(Watermark));
            }
        }

        public TextBoxEditorViewModel(IEditable editable) : base(editable)
        {
            // For a bound property named DisplayName, the hint is the owner type's display name
            // from the resource cache, or the owner's type name passed through SplitWords when the
            // cache has none.
            if (editable is BoundPropertyDescriptor pd)
            {
                if (pd.PropertyDescriptor.Name == "DisplayName")
                {
                    Watermark = ResourceCache.Global.GetTypeDisplayName(editable.Owner.GetType()) ?? editable.Owner.GetType().Name.SplitWords(true);
                }
            }

            // This check runs last, so a Required attribute replaces any DisplayName hint with
            // "Required".
            if (editable.GetAttribute<RequiredAttribute>() != null)
            {
                Watermark = "Required";
            }
        }
    }
}
