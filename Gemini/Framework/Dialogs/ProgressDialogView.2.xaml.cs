using System.Windows.Controls;

namespace Gemini.Framework.Dialogs;

/// <summary>
/// Interaction logic for ProgressDialogView.xaml
/// </summary>
public partial class ProgressDialogView : UserControl
{
	/// <summary>
	/// Code-behind for the progress dialog view, with no logic of its own.
	/// </summary>
	public ProgressDialogView()
	{
		InitializeComponent();
	}
}
