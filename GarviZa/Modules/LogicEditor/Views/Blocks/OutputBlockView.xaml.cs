using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for OutputBlockView.xaml
    /// </summary>
    public partial class OutputBlockView : UserControl
    {
        /// <summary>
        /// Code-behind for the output block view; it only loads the XAML.
        /// </summary>
        public OutputBlockView()
        {
            InitializeComponent();
        }
    }
}
