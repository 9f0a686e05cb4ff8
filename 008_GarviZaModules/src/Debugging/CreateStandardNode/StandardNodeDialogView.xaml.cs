using System.Windows.Controls;

namespace GarviZa.Modules.Debugging.CreateStandardNode;


public partial class StandardNodeDialogView: UserControl
{
	/// <summary>
	/// The XAML declares no content.
	/// </summary>
	public StandardNodeDialogView()
	{
		InitializeComponent();
	}
}
