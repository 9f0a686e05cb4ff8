/*
 * Dialog button with localized close text, also flagged as the cancel button.
 */
using Gemini.Properties;

namespace Gemini.Framework.Dialogs
{
    public class CloseButton : DialogButtonBase
    {
        public CloseButton()
        {
            Text = Resources.Button_Close;
            IsCancel = true;
        }
    }
}
