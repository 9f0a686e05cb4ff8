/*
 * Code-behind for the view shown when no project is open; it only loads the XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.NoProjectOpen
{
    /// <summary>
    /// Interaction logic for NoProjectOpenView.xaml
    /// </summary>
    public partial class NoProjectOpenView : UserControl
    {
        public NoProjectOpenView()
        {
            InitializeComponent();
        }
    }
}
