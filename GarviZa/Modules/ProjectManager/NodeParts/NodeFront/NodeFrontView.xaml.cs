using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeFront
{
    /// <summary>
    /// Interaction logic for NodeFrontView.xaml
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public partial class NodeFrontView : UserControl
    {
        public NodeFrontView()
        {
            InitializeComponent();
        }
    }
}
