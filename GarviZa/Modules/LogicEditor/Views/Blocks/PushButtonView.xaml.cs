/*
 * Code-behind for the push button block view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class PushButtonView : UserControl
{
    public PushButtonView()
    {
        InitializeComponent();
    }
}
