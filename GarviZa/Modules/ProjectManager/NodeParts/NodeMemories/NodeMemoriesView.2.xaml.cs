/*
 * Code-behind for the node memories control; its constructor only loads the markup-defined layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeMemories
{
    /// <summary>
    ///     Interaction logic for NodeMemoriesView.xaml
    /// </summary>
    public partial class NodeMemoriesView : UserControl
    {
        public NodeMemoriesView()
        {
            InitializeComponent();
        }
    }
}
