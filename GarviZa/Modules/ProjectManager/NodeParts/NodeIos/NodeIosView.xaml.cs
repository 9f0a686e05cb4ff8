/*
 * Code-behind for the view that lists a node's IO terminals; it only loads the XAML.
 */
using System.Windows.Controls;
using GarviZa.Properties;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeIos
{
    /// <summary>
    /// Interaction logic for NodeIosView.xaml
    /// </summary>
    public partial class NodeIosView : UserControl
    {
        public NodeIosView()
        {
            InitializeComponent();
        }
    }
}
