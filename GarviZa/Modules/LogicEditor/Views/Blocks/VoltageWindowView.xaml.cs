/*
 * Code-behind for the voltage window block's XAML view; it only loads the markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for VoltageWindowView.xaml
    /// </summary>
    public partial class VoltageWindowView : UserControl
    {
        public VoltageWindowView()
        {
            InitializeComponent();
        }
    }
}
