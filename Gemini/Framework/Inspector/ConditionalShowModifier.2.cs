/*
 * Shows or hides an editor depending on whether another property of the same object currently
 * equals a fixed value. The constructor checks that a non-null value's type matches the watched
 * property's type, and that a null value is paired with a reference-type property. Modify reads
 * the watched property anew on each call.
 */
using JetBrains.Annotations;
using Util;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    [UsedImplicitly]
    public class ConditionalShowModifier : IEditorModifier
    {
        private readonly BoundPropertyDescriptor _showIfProp;
        private readonly object? _value;

        public ConditionalShowModifier(BoundPropertyDescriptor showIfProp, object value)
        {
            Guard.NotNull(showIfProp, nameof(showIfProp));
            if (value != null)
            {
                if (!showIfProp.Type.IsEquivalentTo(value.GetType()))
                    throw new System.ArgumentException($"{showIfProp.Type} != {value.GetType()}");
            }
            else
            {
                if (!showIfProp.Type.IsClass)
                    throw new System.ArgumentException($"value null but {showIfProp.Type} not class!");
            }

            _showIfProp = showIfProp;
            _value = value;
        }

        public void Modify(IEditor editor)
        {
            Guard.NotNull(editor, nameof(editor));

            var val = _showIfProp.Value;
            // A null watched value leaves visibility unchanged, even when the expected value is
            // null; the cast requires the editor to implement IInspectorMember, else it throws
            // InvalidCastException.
            if (val != null)
            {
                ((IInspectorMember)editor).IsVisible = val.Equals(_value);
            }
        }
    }
}
