/*
 * Code-behind that only loads the radio flasher start dialog's XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.Communication
{
    /// <summary>
    /// Interaction logic for StartRadioFlasherDialogView.xaml
    /// </summary>
    public partial class StartRadioFlasherDialogView : UserControl
    {
        public StartRadioFlasherDialogView()
        {
            InitializeComponent();
        }
    }
}
