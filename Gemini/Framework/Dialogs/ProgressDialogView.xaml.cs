/*
 * Code-behind for the progress dialog view; it only loads its XAML.
 */
using System.Windows.Controls;
using NullGuard;

namespace Gemini.Framework.Dialogs;

public partial class ProgressDialogView : UserControl
{
	public ProgressDialogView()
	{
		InitializeComponent();
	}
}
