/*
 * Code-behind that only loads the XAML layout of the analog logic block view.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class AnalogLogicBlockView
{
    public AnalogLogicBlockView()
    {
        InitializeComponent();
    }
}
