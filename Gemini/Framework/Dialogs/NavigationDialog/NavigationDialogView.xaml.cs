/*
 * Code-behind for the navigation dialog view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Dialogs.NavigationDialog
{
	public partial class NavigationDialogView : UserControl
	{
		public NavigationDialogView()
		{
			InitializeComponent();
		}
	}
}
