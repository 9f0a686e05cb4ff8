using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for SimpleCANTxView.xaml
    /// </summary>
    public partial class SimpleCANTxView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; the view has no code of its own.
        /// </summary>
        public SimpleCANTxView()
        {
            InitializeComponent();
        }
    }
}
