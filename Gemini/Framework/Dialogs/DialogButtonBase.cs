/*
 * Shared state for dialog buttons: a label, default and cancel flags, an enable flag, a free-form
 * Tag and a Clicked event. Each setter returns early when the value is unchanged and otherwise
 * raises PropertyChanged, so bindings refresh only on real changes. Click is the entry point, and
 * it fires Clicked through the overridable RaiseClicked only while CanClick is true.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;

namespace Gemini.Framework.Dialogs
{
    public class DialogButtonBase
        : PropertyChangedBase
        , IDialogButton
    {
        public event EventHandler Clicked;

        private bool _isDefault;
        public bool IsDefault
        {
            get => _isDefault;
            set
            {
                if (_isDefault == value)
                {
                    return;
                }
                _isDefault = value;
                // IsAccept mirrors IsDefault and has no field of its own, so its change is
                // announced here too; without this, bindings to IsAccept would go stale.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsAccept)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsDefault)));
            }
        }
        public bool IsAccept => IsDefault;

        private bool _isCancel;
        public bool IsCancel
        {
            get => _isCancel;
            set
            {
                if (_isCancel == value)
                {
                    return;
                }
                _isCancel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsCancel)));
            }
        }

        private string _text;
        public string Text
        {
            get => _text;
            set
            {
                // Ordinal comparison means a change only in letter case still counts as new text
                // and notifies.
                if (string.Equals(_text, value, StringComparison.Ordinal))
                {
                    return;
                }
                _text = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Text)));
            }
        }

        /// <summary>
        /// Buttons start clickable; once this is false, Click does nothing.
        /// </summary>
        private bool _canClick = true;
        public bool CanClick
        {
            get => _canClick;
            set
            {
                if (_canClick == value)
                {
                    return;
                }
                _canClick = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanClick)));
            }
        }

        private object _tag;
        public object Tag
        {
            get => _tag; 
            set
            {
                if (object.Equals(_tag, value))
                {
                    return;
                }
                _tag = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Tag)));
            }
        }

        public void Click()
        {
            // A disabled button silently ignores the click rather than throwing.
            if (CanClick)
            {
                RaiseClicked();
            }
        }

        protected virtual void RaiseClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
