/*
 * Code-behind for the log message dialog view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication.Logs
{
    public partial class LogMessageDialogView : UserControl
    {
        public LogMessageDialogView()
        {
            InitializeComponent();
        }
    }
}
