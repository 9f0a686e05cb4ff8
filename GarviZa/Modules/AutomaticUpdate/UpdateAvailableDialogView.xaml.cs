using System.Windows.Controls;

namespace GarviZa.Modules.AutomaticUpdate;

public partial class UpdateAvailableDialogView : UserControl
{
    public UpdateAvailableDialogView()
    {
        InitializeComponent();
    }
}
