/*
 * Code-behind for the multi-line text editor view: it only loads the XAML, and the key-down
 * handler wired from there has an empty body.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Interaction logic for BigTextBoxEditorView.xaml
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
