/*
 * Code-behind for the USB flash dialog's view; it only loads the layout defined in XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.Communication
{
    /// <summary>
    /// Interaction logic for UsbFlashV06DialogView.xaml
    /// </summary>
    public partial class UsbFlashV06DialogView : UserControl
    {
        public UsbFlashV06DialogView()
        {
            this.InitializeComponent();
        }
    }
}
