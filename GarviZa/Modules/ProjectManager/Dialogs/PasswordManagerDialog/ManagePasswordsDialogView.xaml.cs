/*
 * Code-behind for the password manager dialog view; it only loads its markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Dialogs.PasswordManagerDialog;

public partial class ManagePasswordsDialogView : UserControl
{
    public ManagePasswordsDialogView()
    {
        InitializeComponent();
    }
}
