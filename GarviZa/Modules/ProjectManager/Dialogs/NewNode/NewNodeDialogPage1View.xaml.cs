/*
 * Code-behind for the first page of the new-node dialog; the constructor only loads the
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Dialogs.NewNode
{
    /// <summary>
    /// Interaction logic for NewNodeDialogPage1View.xaml
    /// </summary>
    public partial class NewNodeDialogPage1View : UserControl
    {
        public NewNodeDialogPage1View()
        {
            InitializeComponent();
        }
    }
}
