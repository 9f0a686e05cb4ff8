/*
 * Code-behind that only loads the XAML layout of the Boolean function block view.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class BooleanFunctionBaseView
{
    public BooleanFunctionBaseView()
    {
        InitializeComponent();
    }
}
