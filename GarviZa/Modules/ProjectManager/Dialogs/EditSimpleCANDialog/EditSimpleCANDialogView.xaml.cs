/*
 * Code-behind for a WPF user control; the constructor only loads its XAML-defined layout.
 */
namespace GarviZa.Modules.ProjectManager.Dialogs.EditSimpleCANDialog
{
    using System.Windows.Controls;

    public partial class EditSimpleCANDialogView : UserControl
    {
        public EditSimpleCANDialogView()
        {
            InitializeComponent();
        }
    }
}
