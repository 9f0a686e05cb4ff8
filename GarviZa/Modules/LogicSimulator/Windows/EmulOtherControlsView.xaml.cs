/*
 * Code-behind for a user control whose only work is loading its markup-defined content when it is
 * constructed.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicSimulator.Windows
{
    /// <summary>
    /// Interaction logic for EmulOtherControlsView.xaml
    /// </summary>
    public partial class EmulOtherControlsView : UserControl
    {
        public EmulOtherControlsView()
        {
            InitializeComponent();
        }
    }
}
