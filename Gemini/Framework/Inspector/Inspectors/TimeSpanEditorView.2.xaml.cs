/*
 * Code-behind for the time span view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class TimeSpanEditorView : UserControl
    {
        public TimeSpanEditorView()
        {
            InitializeComponent();
        }
    }
}
