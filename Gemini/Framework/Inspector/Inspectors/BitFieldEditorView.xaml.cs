/*
 * Code-behind for the bit-field editor view; the constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    ///   Interaction logic for BitFieldEditorView.xaml
    /// </summary>
    public partial class BitFieldEditorView : UserControl
    {
        public BitFieldEditorView()
        {
            InitializeComponent();
        }
    }
}
