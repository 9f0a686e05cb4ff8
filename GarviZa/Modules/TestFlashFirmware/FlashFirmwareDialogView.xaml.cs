using System.Windows.Controls;

namespace GarviZa.Modules.TestFlashFirmware
{
	/// <summary>
	/// Interaction logic for FlashFirmwareDialogView.xaml
	/// </summary>
	public partial class FlashFirmwareDialogView : UserControl
	{
		/// <summary>
		/// The XAML declares no content, so this view shows nothing of its own.
		/// </summary>
		public FlashFirmwareDialogView()
		{
			InitializeComponent();
		}
	}
}
