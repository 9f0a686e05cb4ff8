using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
	/// <summary>
	/// Interaction logic for TextLabelView.xaml
	/// </summary>
	public partial class TextLabelView : UserControl
	{
		/// <summary>
		/// Code-behind with nothing besides component setup.
		/// </summary>
		public TextLabelView()
		{
			this.InitializeComponent();
		}
	}
}
