/*
 * Dialog button with localized cancel text, flagged as the dialog's cancel button.
 */
using Gemini.Properties;

namespace Gemini.Framework.Dialogs
{
    public class CancelButton : DialogButtonBase
    {
        public CancelButton()
        {
            Text = Resources.Button_Cancel;
            IsCancel = true;
        }
    }
}
