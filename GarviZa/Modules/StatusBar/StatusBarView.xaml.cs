/*
 * Code-behind for the status bar view; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.StatusBar;

public partial class StatusBarView
{
    public StatusBarView()
    {
        InitializeComponent();
    }
}
