using System.Windows.Controls;

namespace GarviZa.Modules.SsplogVisualizer
{
	/// <summary>
	/// Interaction logic for SsplogVisualizerView.xaml
	/// </summary>
	public partial class SsplogVisualizerView : UserControl
	{
		public SsplogVisualizerView()
		{
			InitializeComponent();
		}
	}
}
