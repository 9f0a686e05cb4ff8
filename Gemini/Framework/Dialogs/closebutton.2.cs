/*
 * Dialog button labelled Close that, like Cancel, is flagged as the cancel button.
 */
using Gemini.Properties;
using JetBrains.Annotations;
using Caliburn.Micro;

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
