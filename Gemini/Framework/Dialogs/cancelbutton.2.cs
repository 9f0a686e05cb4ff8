/*
 * Dialog button labelled with the localized Cancel text and flagged as the cancel button.
 */
using Gemini.Properties;
using JetBrains.Annotations;
using Caliburn.Micro;

namespace Gemini.Framework.Dialogs
{
    public class CancelButton : DialogButtonBase
    {
        public CancelButton()
        {
            this.Text = Resources.Button_Cancel;
            this.IsCancel = true;
        }
    }
}
