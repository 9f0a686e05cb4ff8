using System.Windows.Controls;

namespace Gemini.Modules.ToolBars.Views
{
	/// <summary>
	/// Interaction logic for ToolBarItemSeparatorView.xaml
	/// </summary>
	public partial class ToolBarItemSeparatorView : UserControl
	{
		public ToolBarItemSeparatorView()
		{
			// Loads the XAML, which holds a tool bar separator.
			InitializeComponent();
		}
	}
}
