/*
 * Code-behind for the Schleusse block view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class SchleusseView : UserControl
{
    public SchleusseView()
    {
        InitializeComponent();
    }
}
