/*
 * Dialog button with localized OK text, marked as the default, accepting button.
 */
using Gemini.Properties;

namespace Gemini.Framework.Dialogs
{
    public class OkButton : DialogButtonBase
    {
        public OkButton()
        {
            Text = Resources.Button_Ok;
            IsDefault = true;
        }
    }
}
