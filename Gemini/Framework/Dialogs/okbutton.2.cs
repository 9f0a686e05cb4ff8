/*
 * Dialog button labelled OK and marked default, which also makes it accept.
 */
using Gemini.Properties;

namespace Gemini.Framework.Dialogs
{
    public class OkButton : DialogButtonBase
    {
        public OkButton()
        {
            this.Text = Resources.Button_Ok;
            this.IsDefault = true;
        }
    }
}
