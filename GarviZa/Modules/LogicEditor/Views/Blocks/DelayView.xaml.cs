/*
 * Code-behind for a logic editor block view; its constructor only loads the control's XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Caliburn.Micro;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for DelayView.xaml
    /// </summary>
    public partial class DelayView : UserControl
    {
        public DelayView()
        {
            InitializeComponent();
        }
    }
}
