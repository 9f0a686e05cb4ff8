/*
 * Code-behind for the view that shows a node's memory slots; it only loads the XAML.
 */
using System.Windows.Controls;
using GarviZa.Properties;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeMemories
{
    /// <summary>
    /// Interaction logic for NodeMemoriesView.xaml
    /// </summary>
    public partial class NodeMemoriesView : UserControl
    {
        public NodeMemoriesView()
        {
            InitializeComponent();
        }
    }
}
