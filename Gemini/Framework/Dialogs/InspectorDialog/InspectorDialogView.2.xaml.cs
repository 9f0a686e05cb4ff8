using System.Windows.Controls;

namespace Gemini.Framework.Dialogs.InspectorDialog;

/// <summary>
/// Interaction logic for InspectorDialogView.xaml
/// </summary>
public partial class InspectorDialogView : UserControl
{
	/// <summary>
	/// Code-behind for the inspector view, with no logic of its own.
	/// </summary>
	public InspectorDialogView()
	{
		InitializeComponent();
	}
}
