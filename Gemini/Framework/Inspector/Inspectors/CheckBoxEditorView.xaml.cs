/*
 * Code-behind for the check box editor view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Interaction logic for CheckBoxEditorView.xaml
    /// </summary>
    public partial class CheckBoxEditorView : UserControl
    {
        public CheckBoxEditorView()
        {
            InitializeComponent();
        }
    }
}
