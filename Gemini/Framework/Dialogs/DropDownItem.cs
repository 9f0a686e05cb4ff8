/*
 * Bindable pair of display text and an arbitrary value for drop-down lists; each setter returns
 * early when the value is unchanged, so PropertyChanged fires only on real changes.
 */
using System.Windows;

namespace Gemini.Framework.Dialogs
{
    public class DropDownItem : global::Caliburn.Micro.PropertyChangedBase
    {
        private string _displayText;
        private object _value;

        public DropDownItem(string displayText, object value)
        {
            DisplayText = displayText;
            Value = value;
        }

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                if (string.Equals(_displayText, value)) return;
                _displayText = value;
                NotifyOfPropertyChange(() => DisplayText);
            }
        }

        public object Value
        {
            get { return _value; }
            set
            {
                // object.Equals compares boxed values by value, so setting an equal int again
                // raises no notification.
                if (Equals(_value, value)) return;
                _value = value;
                NotifyOfPropertyChange(() => Value);
            }
        }
    }
}
