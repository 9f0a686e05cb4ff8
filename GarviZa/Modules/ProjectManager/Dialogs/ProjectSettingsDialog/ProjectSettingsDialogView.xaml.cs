/*
 * Code-behind for the project settings dialog view; it only loads its markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Dialogs.ProjectSettingsDialog;

public partial class ProjectSettingsDialogView : UserControl
{
    public ProjectSettingsDialogView()
    {
        InitializeComponent();
    }
}
