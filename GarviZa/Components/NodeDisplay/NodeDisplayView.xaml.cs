/*
 * Code-behind for the node display view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Components.NodeDisplay;

public partial class NodeDisplayView
    : UserControl
{
    public NodeDisplayView()
    {
        InitializeComponent();
    }
}
