using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for SyncInputsView.xaml
    /// </summary>
    public partial class SyncInputsView : UserControl
    {
        public SyncInputsView()
        {
            // Builds the visual tree declared in the XAML, so named elements exist only after this
            // call returns.
            InitializeComponent();
        }
    }
}
