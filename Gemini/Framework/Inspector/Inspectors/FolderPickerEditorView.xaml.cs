/*
 * Code-behind for the folder picker view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class FolderPickerEditorView : UserControl
    {
        public FolderPickerEditorView()
        {
            InitializeComponent();
        }
    }
}
