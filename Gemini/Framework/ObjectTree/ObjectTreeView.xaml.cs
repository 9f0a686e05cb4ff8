using System.Windows.Controls;

namespace Gemini.Framework.ObjectTree
{
    /// <summary>
    ///     Interaction logic for ObjectTreeView.xaml
    /// </summary>
    public partial class ObjectTreeView : UserControl
    {
        public ObjectTreeView()
        {
            // Must run first so the elements named in the XAML exist.
            InitializeComponent();
        }
    }
}
