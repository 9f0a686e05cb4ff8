/*
 * Code-behind for a logic editor block view; its constructor does nothing but load the control's
 * XAML through InitializeComponent.
 */
using System.Windows.Controls;
using Caliburn.Micro;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for SquareWaveView.xaml
    /// </summary>
    public partial class SquareWaveView : UserControl
    {
        public SquareWaveView()
        {
            InitializeComponent();
        }
    }
}
