using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Interaction logic for EnumEditorView.xaml
    /// </summary>
    public partial class EnumEditorView : UserControl
    {
        /// <summary>
        /// Paired with EnumEditorViewModel by Caliburn.Micro's naming convention.
        /// </summary>
        public EnumEditorView()
        {
            InitializeComponent();
        }
    }
}
