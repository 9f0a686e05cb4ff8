using System.Windows.Controls;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// Interaction logic for MessageDialogView.xaml
	/// </summary>
	public partial class MessageDialogView : UserControl
	{
		/// <summary>
		/// This view only binds Message. The buttons are supplied by the dialog itself.
		/// </summary>
		public MessageDialogView()
		{
			InitializeComponent();
		}
	}
}
