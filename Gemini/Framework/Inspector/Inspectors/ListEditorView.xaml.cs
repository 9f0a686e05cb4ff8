/*
 * Code-behind for a searchable combo box. Typing in the text box refreshes the combo's collection
 * view, Enter picks the only remaining item and moves focus to the combo, and focusing the text
 * box opens the drop-down.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
	public partial class ListEditorView
	{
		public ListEditorView()
		{
			InitializeComponent();
		}

		private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			RefreshComboBoxCollectionView();
		}

		private void RefreshComboBoxCollectionView()
		{
			// Refresh re-applies the view's filter and sorting; if the items source yields no
			// CollectionView, nothing happens.
			if (!(CollectionViewSource.GetDefaultView(TheComboBox.ItemsSource) is CollectionView comboBoxItemsView))
				return;

			comboBoxItemsView.Refresh();
		}

		private void TheTextBox_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Enter)
				return;

			if (!(CollectionViewSource.GetDefaultView(TheComboBox.ItemsSource) is CollectionView comboBoxItemsView))
				return;

			// Only a single match is auto-selected; with zero or several items the combo gets
			// focus and the selection stays as it was.
			if (comboBoxItemsView.Count == 1)
			{
				var item = (ListEditorItem)comboBoxItemsView.GetItemAt(0);
				TheComboBox.SelectedItem = item;
			}

			Keyboard.Focus(TheComboBox);
			e.Handled = true;
		}

		private void TheTextBox_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			TheComboBox.IsDropDownOpen = true;
		}
	}
}
