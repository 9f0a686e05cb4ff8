using System.Windows.Controls;

namespace Gemini.Modules.ToolBars.Views
{
	/// <summary>
	/// Interaction logic for ToolBarView.xaml
	/// </summary>
	public partial class ToolBarView : UserControl
	{
		public ToolBarView()
		{
			// Loads the XAML, which holds the tool bar.
			InitializeComponent();
		}
	}
}
