using System.Windows.Controls;

namespace GarviZa.Modules.SsplogVisualizer
{
	/// <summary>
	/// Interaction logic for SsplogVisualizerView.xaml
	/// </summary>
	public partial class SsplogVisualizerView : UserControl
	{
		/// <summary>
		/// The XAML declares no content, so this view shows nothing of its own.
		/// </summary>
		public SsplogVisualizerView()
		{
			InitializeComponent();
		}
	}
}
