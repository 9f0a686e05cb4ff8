/*
 * One choice in a list editor: a display name, an underlying value and an enabled flag, each of
 * which raises PropertyChanged only when its value actually changes.
 */
using System.ComponentModel;
using NullGuard;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class ListEditorItem : INotifyPropertyChanged
    {
        private string _displayName;
        private object _value;
        /// <summary>
        /// Stored as an object holding true by default, so an item counts as enabled until a
        /// predicate or a caller sets it otherwise.
        /// </summary>
        private object _isEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (string.Equals(_displayName, value))
                    return;

                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        public object Value
        {
            get { return _value; }
            set
            {
                // The static object.Equals copes with nulls and boxed values, so assigning an
                // equal value raises no event.
                if (Equals(_value, value))
                    return;

                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        public object IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (Equals(_isEnabled, value))
                    return;

                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
