/*
 * Code-behind for the dialog's view; it only loads the XAML markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Debugging.CreateStandardNode;


public partial class StandardNodeDialogView: UserControl
{
	public StandardNodeDialogView()
	{
		InitializeComponent();
	}
}
