/*
 * Code-behind for the log list view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication.Dialogs;

public partial class LogListDialogView : UserControl
{
    public LogListDialogView()
    {
        InitializeComponent();
    }
}
