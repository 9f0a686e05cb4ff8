using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
	/// <summary>
	/// Interaction logic for TimeSpanEditorView.xaml
	/// </summary>
	public partial class TimeSpanEditorView : UserControl
	{
		/// <summary>
		/// Code-behind with nothing besides component setup.
		/// </summary>
		public TimeSpanEditorView()
		{
			this.InitializeComponent();
		}
	}
}
