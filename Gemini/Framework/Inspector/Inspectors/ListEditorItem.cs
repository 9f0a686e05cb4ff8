/*
 * Holds one choice for a list-style inspector editor: a label, the underlying value and an enabled
 * flag. Each setter raises PropertyChanged only when the assignment actually changes the value, so
 * bound views get no redundant notifications.
 */
using System.ComponentModel;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class ListEditorItem : System.ComponentModel.INotifyPropertyChanged
    {
        private string _displayName;

        public string DisplayName
        {
            get => _displayName;
            set
            {
                if (string.Equals(_displayName, value)) return;
                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        private object _value;

        public object Value
        {
            get => _value;
            set
            {
                // object.Equals compares boxed values by value, so assigning an equal boxed 5 a
                // second time raises nothing.
                if (Equals(_value, value)) return;
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Typed as object rather than bool; it starts as true, so an item stays enabled until
        /// something assigns otherwise.
        /// </summary>
        private object _isEnabled = true;

        public object IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (Equals(_isEnabled, value)) return;
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
