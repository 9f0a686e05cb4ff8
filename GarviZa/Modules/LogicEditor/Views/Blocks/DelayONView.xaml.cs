/*
 * Code-behind for a logic editor block view; its constructor only loads the control's XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Caliburn.Micro;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for DelayONView.xaml
    /// </summary>
    public partial class DelayONView : UserControl
    {
        public DelayONView()
        {
            InitializeComponent();
        }
    }
}
