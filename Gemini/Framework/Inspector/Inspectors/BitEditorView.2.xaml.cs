using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Interaction logic for BitEditorView.xaml
    /// </summary>
    public partial class BitEditorView : UserControl
    {
        /// <summary>
        /// Paired with BitEditorViewModel by Caliburn.Micro's naming convention.
        /// </summary>
        public BitEditorView()
        {
            InitializeComponent();
        }
    }
}
