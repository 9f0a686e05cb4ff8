using System.Windows.Controls;

namespace GarviZa.Modules.Communication;

/// <summary>
/// Interaction logic for ChannelScannerDialogView.xaml
/// </summary>
public partial class ChannelScannerDialogView : UserControl
{
    public ChannelScannerDialogView()
    {
        InitializeComponent();
    }
}
