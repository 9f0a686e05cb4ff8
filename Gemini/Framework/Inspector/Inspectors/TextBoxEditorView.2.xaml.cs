using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class TextBoxEditorView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public TextBoxEditorView()
        {
            InitializeComponent();
        }

        private void TextBox_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Force all the bindings in the current named scope to update when 
            // the user presses the Enter key on the text box.
            if (e.Key == Key.Enter)
            {
                // Pushes the text to the source right away instead of waiting for the binding's
                // own update trigger.
                BindingExpression expr = TextBox.GetBindingExpression(TextBox.TextProperty);
                expr.UpdateSource();
                // Clearing focus ends editing after the commit.
                Keyboard.ClearFocus();
                e.Handled = true;
            }
        }
    }
}
