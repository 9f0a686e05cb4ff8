/*
 * Code-behind for the safety strip block view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class SafetyStripView : UserControl
{
    public SafetyStripView()
    {
        InitializeComponent();
    }
}
