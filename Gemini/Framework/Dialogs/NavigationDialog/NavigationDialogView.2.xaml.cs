using System.Windows.Controls;

namespace Gemini.Framework.Dialogs.NavigationDialog;

/// <summary>
/// Interaction logic for NavigationDialogView.xaml
/// </summary>
public partial class NavigationDialogView : UserControl
{
	/// <summary>
	/// Code-behind for the wizard view, with no logic of its own.
	/// </summary>
	public NavigationDialogView()
	{
		InitializeComponent();
	}
}
