/*
 * View for the About dialog; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Help.About;

public partial class AboutDialogView : UserControl
{
    public AboutDialogView()
    {
        InitializeComponent();
    }
}
