using System.Linq;
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Dialogs
{
    public partial class FindMemorySourceDialogView : UserControl
    {
        public FindMemorySourceDialogView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog's result is the memories of the selected entries.
        /// </summary>
        private void OnSourcesSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is not FindMemorySourceDialog dialog) return;
            dialog.SelectedItems.Clear();
            dialog.SelectedItems.AddRange(SourcesListBox.SelectedItems.Cast<MemorySourceListItemViewModel>().Select(i => i.Memory));
        }
    }
}
