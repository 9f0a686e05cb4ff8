/*
 * Code-behind for the project tree view: mouse handlers for tree item selection and expansion, and
 * a guard that stops an empty context menu from staying open.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace GarviZa.Modules.ProjectManager;

/// <summary>
/// Interaction logic for ProjectManagerView.xaml
/// </summary>
public partial class ProjectManagerView : UserControl
{
    #region Constructors

    public ProjectManagerView()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Private Methods

    private void OnTreeViewItemMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        var treeViewItem = (TreeViewItem)sender;

        if (treeViewItem.IsExpanded)
        {
            treeViewItem.IsExpanded = true;
        }
    }
    /// <summary>
    /// Selecting the item on right button release means a right-click also selects the item under
    /// the pointer, as a left click would.
    /// </summary>
    private void OnTreeViewItemPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
        ((TreeViewItem)sender).IsSelected = true;

    }

    private void OnContextmenuOpened(object sender, System.Windows.RoutedEventArgs e)
    {
        var contextmenu = (ContextMenu)sender;

        // A menu with no items would open as an empty box, so it is closed as soon as it opens.
        if (contextmenu.Items.Count == 0)
        {
            contextmenu.IsOpen = false;
        }
    }
    #endregion Private Methods
}
