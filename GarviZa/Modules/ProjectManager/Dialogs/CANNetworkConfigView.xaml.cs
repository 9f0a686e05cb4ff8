/*
 * WPF user control code-behind that only loads its XAML layout when constructed.
 */
namespace GarviZa.Modules.ProjectManager.Dialogs
{
	using System.Windows;
	using System.Windows.Controls;

	public partial class CANNetworkConfigView : UserControl
	{
		public CANNetworkConfigView()
		{
			this.InitializeComponent();
		}
	}
}
