/*
 * Code-behind for a logic editor block view; its constructor only loads the control's XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Caliburn.Micro;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for InputPinView.xaml
    /// </summary>
    public partial class InputPinView : UserControl
    {
        public InputPinView()
        {
            InitializeComponent();
        }
    }
}
