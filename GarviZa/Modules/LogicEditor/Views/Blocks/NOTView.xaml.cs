using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for NOTView.xaml
    /// </summary>
    public partial class NOTView : UserControl
    {
        /// <summary>
        /// Code-behind for the inverting block view; it only loads the XAML.
        /// </summary>
        public NOTView()
        {
            InitializeComponent();
        }
    }
}
