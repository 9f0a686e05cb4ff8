/*
 * Code-behind for the block view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views;

public partial class DefaultLogicBlockView : UserControl
{
    public DefaultLogicBlockView()
    {
        InitializeComponent();
    }
}
