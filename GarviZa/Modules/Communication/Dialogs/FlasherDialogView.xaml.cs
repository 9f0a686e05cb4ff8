/*
 * Code-behind for the flasher dialog view, which loads its XAML layout in the constructor.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication.Dialogs;

public partial class FlasherDialogView : UserControl
{
    public FlasherDialogView()
    {
        InitializeComponent();
    }

    public void OnLogAdded(object item)
    {
    }
}
