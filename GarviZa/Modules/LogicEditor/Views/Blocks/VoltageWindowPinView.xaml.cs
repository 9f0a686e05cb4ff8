/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for VoltageWindowPinView.xaml
    /// </summary>
    public partial class VoltageWindowPinView : UserControl
    {
        public VoltageWindowPinView()
        {
            InitializeComponent();
        }
    }
}
