/*
 * On Enter, the text box's binding is pushed to its source explicitly, keyboard focus is cleared,
 * and the key is marked handled so it goes no further.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
	/// <summary>
	/// Interaction logic for TextBoxEditorView.xaml
	/// </summary>
	public partial class TextBoxEditorView : UserControl
	{
		public TextBoxEditorView()
		{
			this.InitializeComponent();
		}

		private void TextBox_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Enter)
				return;

			TextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
			Keyboard.ClearFocus();
			e.Handled = true;
		}
	}
}
