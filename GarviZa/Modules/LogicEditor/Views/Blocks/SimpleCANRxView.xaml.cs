using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for SimpleCANRxView.xaml
    /// </summary>
    public partial class SimpleCANRxView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; the view has no code of its own.
        /// </summary>
        public SimpleCANRxView()
        {
            InitializeComponent();
        }
    }
}
