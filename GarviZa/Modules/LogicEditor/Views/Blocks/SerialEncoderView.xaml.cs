/*
 * Code-behind for the serial encoder block's XAML view; it only loads the markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for SerialEncoderView.xaml
    /// </summary>
    public partial class SerialEncoderView : UserControl
    {
        public SerialEncoderView()
        {
            InitializeComponent();
        }
    }
}
