using System.Windows.Controls;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// Interaction logic for MessageDialogView.xaml
	/// </summary>
	public partial class MessageDialogView : UserControl
	{
		/// <summary>
		/// The code-behind only loads the XAML; the message binds to MessageDialog.Message.
		/// </summary>
		public MessageDialogView()
		{
			InitializeComponent();
		}
	}
}
