/*
 * Code-behind for the radio diagnostic dialog view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication.RadioDiagnosticSimple
{
    public partial class RadioDiagnosticDialogView : UserControl
    {
        public RadioDiagnosticDialogView()
        {
            InitializeComponent();
        }
    }
}
