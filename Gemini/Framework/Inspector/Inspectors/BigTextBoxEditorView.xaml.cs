/*
 * Code-behind for the big text box editor view. The constructor loads the XAML content, and
 * TextBox_OnKeyDown leaves each key event unhandled, so it keeps routing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    ///   Interaction logic for BigTextBoxEditorView.xaml
    /// </summary>
    public partial class BigTextBoxEditorView : UserControl
    {
        public BigTextBoxEditorView()
        {
            InitializeComponent();
        }

        private void TextBox_OnKeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
