using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for WinInputView.xaml
    /// </summary>
    public partial class WinInputView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; the view has no code of its own.
        /// </summary>
        public WinInputView()
        {
            InitializeComponent();
        }
    }
}
