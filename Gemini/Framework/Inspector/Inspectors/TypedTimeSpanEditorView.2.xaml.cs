/*
 * Code-behind that filters typed input so the time-span text box accepts only digits, dots and
 * commas.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class TypedTimeSpanEditorView : UserControl
    {
        static readonly Regex _regex = new Regex("[^0-9.,]+"); //regex that matches disallowed text
        
        public TypedTimeSpanEditorView()
        {
            InitializeComponent();
        }

        private void TextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The regex matches any run of other characters, so "12.5" passes while "1a" is
            // rejected by marking the input as handled.
            if (!IsTextAllowed(e.Text))
                e.Handled = true;
        }
        
        private static bool IsTextAllowed(string text)
        {
            return !_regex.IsMatch(text);
        }
    }
}
