using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Interaction logic for ColorEditorView.xaml
    /// </summary>
    public partial class ColorEditorView : UserControl
    {
        /// <summary>
        /// Paired with ColorEditorViewModel by Caliburn.Micro's naming convention.
        /// </summary>
        public ColorEditorView()
        {
            InitializeComponent();
        }
    }
}
