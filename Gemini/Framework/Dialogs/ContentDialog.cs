/*
 * Dialog that holds arbitrary content. Setting Content raises a change notification only when the
 * new value differs by Equals, so repeated assignments stay silent.
 */
namespace Gemini.Framework.Dialogs
{
    public class ContentDialog : DialogBase
    {
        private object _content;
        public object Content
        {
            get => _content;
            set
            {
                if (Equals(value, _content))
                {
                    return;
                }

                _content = value;
                NotifyOfPropertyChange(nameof(Content));
            }
        }
    }
}
