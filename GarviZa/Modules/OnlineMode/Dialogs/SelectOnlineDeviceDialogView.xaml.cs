/*
 * Code-behind for the device selection dialog's view; it only loads the XAML markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.OnlineMode.Dialogs
{
    public partial class SelectOnlineDeviceDialogView : UserControl
    {
        public SelectOnlineDeviceDialogView()
        {
            InitializeComponent();
        }
    }
}
