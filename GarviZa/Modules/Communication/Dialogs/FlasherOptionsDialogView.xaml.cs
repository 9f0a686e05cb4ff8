/*
 * Code-behind for the flasher options view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication.Dialogs;

public partial class FlasherOptionsDialogView : UserControl
{
    public FlasherOptionsDialogView()
    {
        InitializeComponent();
    }
}
