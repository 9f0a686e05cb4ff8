/*
 * Code-behind for the debug options dialog view, which only loads its XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Dialogs.SsplogDebugOptionsDialog
{
    public partial class SsplogDebugOptionsDialogView : UserControl
    {
        public SsplogDebugOptionsDialogView()
        {
            InitializeComponent();
        }
    }
}
