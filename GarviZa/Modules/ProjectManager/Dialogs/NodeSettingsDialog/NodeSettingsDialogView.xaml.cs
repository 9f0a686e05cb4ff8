/*
 * Code-behind for the node settings dialog view; it only loads its markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;

public partial class NodeSettingsDialogView : UserControl
{
    public NodeSettingsDialogView()
    {
        InitializeComponent();
    }
}
