/*
 * Code-behind that only loads the view's XAML markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.OnlineMode;

public partial class OnlineDocumentView : UserControl
{
    public OnlineDocumentView()
    {
        InitializeComponent();
    }
}
