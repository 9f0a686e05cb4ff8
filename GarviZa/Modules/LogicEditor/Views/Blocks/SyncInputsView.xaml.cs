using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for SyncInputsView.xaml
    /// </summary>
    public partial class SyncInputsView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; the view has no code of its own.
        /// </summary>
        public SyncInputsView()
        {
            InitializeComponent();
        }
    }
}
