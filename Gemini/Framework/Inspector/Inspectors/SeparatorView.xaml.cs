using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
	/// <summary>
	/// Interaction logic for SeparatorView.xaml
	/// </summary>
	public partial class SeparatorView : UserControl
	{
		/// <summary>
		/// Code-behind with nothing besides component setup.
		/// </summary>
		public SeparatorView()
		{
			this.InitializeComponent();
		}
	}
}
