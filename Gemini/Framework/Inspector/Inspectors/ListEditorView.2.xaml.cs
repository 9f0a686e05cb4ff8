using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class ListEditorView : UserControl
    {
        public ListEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-evaluates the combo's view so any filter bound to the search text takes effect.
        /// </summary>
        private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Refresh combo box items
            RefreshComboBoxCollectionView();
        }

        private void RefreshComboBoxCollectionView()
        {
            var collectionView = CollectionViewSource.GetDefaultView(TheComboBox.ItemsSource) as CollectionView;
            // The items source may have no CollectionView, so nothing is refreshed then.
            if (collectionView == null)
                return;

            collectionView.Refresh();
        }

        private void TheTextBox_OnKeyDown(object sender, KeyEventArgs e)
        {
            // User pressed enter on the input box
            if(e.Key == Key.Enter)
            {
                var collectionView = CollectionViewSource.GetDefaultView(TheComboBox.ItemsSource) as CollectionView;
                if (collectionView == null)
                    return;

                // If there`s only one element displayed in the combo, select it
                if(collectionView.Count == 1)
                {
                    var item = collectionView.GetItemAt(0);
                    // The cast fails if the combo is bound to anything other than ListEditorItem.
                    var selectedItem = (ListEditorItem)item;
                    TheComboBox.SelectedItem = selectedItem;
                }

                // Focus combo box
                Keyboard.Focus(TheComboBox);
                // Marked handled so Enter does not reach other handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opening the drop-down on focus shows the candidates while the user types.
        /// </summary>
        private void TheTextBox_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Throw down combo box when input box got focused
            TheComboBox.IsDropDownOpen = true;
        }
    }
}
