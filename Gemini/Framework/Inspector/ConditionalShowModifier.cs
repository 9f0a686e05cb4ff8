/*
 * Shows or hides an editor depending on whether another bound property currently holds an expected
 * value, or any one of several expected values. The controlling property is read afresh on each
 * Modify call, so visibility only follows its value when Modify is called again.
 */
using System;
using System.Collections;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    public class ConditionalShowModifier : IEditorModifier
    {
        readonly BoundPropertyDescriptor _showIfProp;
        readonly object _value;

        public ConditionalShowModifier(
            BoundPropertyDescriptor showIfProp,
            object? value)
        {
            if (showIfProp == null)
            {
                throw new ArgumentNullException(nameof(showIfProp), "[NullGuard] showIfProp is null.");
            }

            _showIfProp = showIfProp;
            _value = value;
        }

        public void Modify(
            IEditor? editor)
        {
            if (editor == null)
            {
                throw new ArgumentNullException(nameof(editor), "[NullGuard] editor is null.");
            }

            var validValue = false;
            // A null current value leaves validValue false, so the editor is hidden even when the
            // expected value is also null.
            var value = _showIfProp.Value;
            if (value != null)
            {
                // An enumerable expected value other than a string means a match with any one of its items is enough.
                if (_value is IEnumerable valueEnumerable && !(_value is string))
                {
                    // For an expected value of {1, 3} and a current value of 3, the loop finds the
                    // match and the editor is shown. A string expected value skips this loop and
                    // is compared whole rather than per character.
                    foreach (var item in valueEnumerable)
                    {
                        if (value.Equals(item))
                        {
                            validValue = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Equals on the current value compares boxed values by content, so an int 5
                    // matches an expected int 5 but not a long 5.
                    validValue = value.Equals(_value);
                }
            }

            editor.IsVisible = validValue;
        }
    }
}
