/*
 * Code-behind for the logic page conductor view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views;

public partial class LogicPageConductorView : UserControl
{
    public LogicPageConductorView()
    {
        InitializeComponent();
    }
}
