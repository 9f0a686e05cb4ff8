/*
 * Code-behind for the single-bit editor view; the constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Interaction logic for BitEditorView.xaml
    /// </summary>
    public partial class BitEditorView : UserControl
    {
        public BitEditorView()
        {
            InitializeComponent();
        }
    }
}
