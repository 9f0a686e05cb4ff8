/*
 * Dialog button built from a DefaultButtonType value. It is labelled with that value's localized
 * enum name or, when no localized name is found, the enum member's own name; None is rejected with
 * ArgumentException.
 */
using Gemini.Framework.Localization;

namespace Gemini.Framework.Dialogs
{
    public class DefaultButton : DialogButtonBase
    {
        public DefaultButtonType DefaultButtonType { get; }

        public DefaultButton(DefaultButtonType defaultButtonType)
        {
            if (defaultButtonType == DefaultButtonType.None)
            {
                throw new ArgumentException();
            }

            DefaultButtonType = defaultButtonType;
            Text = ResourceCache.Global.GetEnumName(defaultButtonType)
                ?? defaultButtonType.ToString();
        }
    }
}
