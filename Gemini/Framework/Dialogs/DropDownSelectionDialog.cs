/*
 * Dialog view model that shows a message above a drop-down of DropDownItem entries, with OK and
 * Cancel bottom buttons. The constructor fills Items from the caller's sequence and preselects the
 * first entry, so SelectedItem is non-null right after construction. Message and SelectedItem
 * raise change notifications only when their value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;

namespace Gemini.Framework.Dialogs
{
    public class DropDownSelectionDialog : DialogBase
    {
        private string _message;
        private DropDownItem _selectedItem;

        public string Message
        {
            get { return _message; }
            set
            {
                if (string.Equals(_message, value, StringComparison.Ordinal)) return;
                _message = value;
                NotifyOfPropertyChange(() => Message);
            }
        }

        public DropDownItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        public IObservableCollection<DropDownItem> Items { get; }

        public DropDownSelectionDialog(string message, IEnumerable<DropDownItem> items)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            if (items == null)
                throw new ArgumentNullException("items");

            Items = new BindableCollection<DropDownItem>();

            BottomButtons.Add(new OkButton());
            BottomButtons.Add(new CancelButton());

            Message = message;

            Items.AddRange(items);

            // An empty sequence throws InvalidOperationException; this check runs after AddRange,
            // so when it passes, Items holds at least one entry for Items[0].
            if (!items.Any())
                throw new InvalidOperationException("items");
            SelectedItem = Items[0];
        }
    }
}
