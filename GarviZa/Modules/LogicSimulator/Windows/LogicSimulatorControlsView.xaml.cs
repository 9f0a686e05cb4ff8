/*
 * Code-behind for another user control that does nothing beyond loading its markup-defined content
 * at construction.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicSimulator.Windows
{
    /// <summary>
    /// Interaction logic for LogicSimulatorControlsView.xaml
    /// </summary>
    public partial class LogicSimulatorControlsView : UserControl
    {
        public LogicSimulatorControlsView()
        {
            InitializeComponent();
        }
    }
}
