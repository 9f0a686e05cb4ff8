/*
 * Filters typed input for the time-span editor so only digits, dots and commas reach the text box.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
	/// <summary>
	/// Interaction logic for TypedTimeSpanEditorView.xaml
	/// </summary>
	public partial class TypedTimeSpanEditorView : UserControl
	{
		public TypedTimeSpanEditorView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Matches any character other than a digit, '.' or ','. For example, "1,5" passes and "5s"
		/// is blocked.
		/// </summary>
		static readonly Regex _regex = new Regex("[^0-9.,]+");

		private void TextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (!IsTextAllowed(e.Text))
				e.Handled = true;
		}

		private static bool IsTextAllowed(string text)
		{
			return !_regex.IsMatch(text);
		}
	}
}
