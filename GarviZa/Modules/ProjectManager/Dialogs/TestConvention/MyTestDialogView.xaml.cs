/*
 * A WPF window that loads its XAML, and a dialog type adding nothing to DialogBase.
 */
namespace GarviZa.Modules.ProjectManager.Dialogs.TestConvention
{
	using System.Windows;
	using System.Windows.Controls;

	public partial class MyTestDialogView : Window
	{
		public MyTestDialogView()
		{
			this.InitializeComponent();
		}
	}

	public class MyTestDialog : Gemini.Framework.Dialogs.DialogBase
	{
		public MyTestDialog()
		{
		}
	}
}
