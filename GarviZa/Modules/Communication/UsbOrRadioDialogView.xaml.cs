/*
 * Code-behind for the connection choice view, whose constructor only loads the XAML-defined
 * layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication
{
    /// <summary>
    /// Interaction logic for UsbOrRadioDialogView.xaml
    /// </summary>
    public partial class UsbOrRadioDialogView : UserControl
    {
        public UsbOrRadioDialogView()
        {
            InitializeComponent();
        }
    }
}
