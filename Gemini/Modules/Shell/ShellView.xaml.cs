using System.Windows.Controls;
using AvalonDock;

namespace Gemini.Modules.Shell
{
	/// <summary>
	/// Interaction logic for ShellView.xaml
	/// </summary>
	public partial class ShellView : UserControl, IShellView
	{
		public ShellView()
		{
			InitializeComponent();
		}

		public DockingManager DockingManager => Manager;
	}
}
