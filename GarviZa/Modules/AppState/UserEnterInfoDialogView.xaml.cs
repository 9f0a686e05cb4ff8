/*
 * Code-behind for the user info dialog view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.AppState;

public partial class UserEnterInfoDialogView
    : UserControl
{
    public UserEnterInfoDialogView()
    {
        InitializeComponent();
    }
}
