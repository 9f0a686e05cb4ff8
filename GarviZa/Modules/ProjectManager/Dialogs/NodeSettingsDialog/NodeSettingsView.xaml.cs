/*
 * Code-behind for the node settings view, which only loads its markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;

public partial class NodeSettingsView : UserControl
{
    public NodeSettingsView()
    {
        InitializeComponent();
    }
}
