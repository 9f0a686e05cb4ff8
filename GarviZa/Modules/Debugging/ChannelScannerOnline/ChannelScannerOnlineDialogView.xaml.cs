/*
 * Code-behind for the online channel scanner view, whose constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Debugging.ChannelScannerOnline;

/// <summary>
/// Interaction logic for ChannelScannerOnlineDialogView.xaml
/// </summary>
public partial class ChannelScannerOnlineDialogView : UserControl
{
    public ChannelScannerOnlineDialogView()
    {
        InitializeComponent();
    }
}
