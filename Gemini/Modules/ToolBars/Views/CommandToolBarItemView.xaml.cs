using System.Windows.Controls;

namespace Gemini.Modules.ToolBars.Views
{
	/// <summary>
	/// Interaction logic for CommandToolBarItemView.xaml
	/// </summary>
	public partial class CommandToolBarItemView : UserControl
	{
		public CommandToolBarItemView()
		{
			// Loads the XAML, which holds a single Button named MyToolbarButton.
			InitializeComponent();
		}
	}
}
