/*
 * Code-behind for the project overview view, which only loads its XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectOverviewTool
{
    /// <summary>
    ///     Interaction logic for ProjectOverviewView.xaml
    /// </summary>
    public partial class ProjectOverviewView : UserControl
    {
        public ProjectOverviewView()
        {
            InitializeComponent();
        }
    }
}
