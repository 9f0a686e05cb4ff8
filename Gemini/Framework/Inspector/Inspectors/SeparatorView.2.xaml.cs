/*
 * Code-behind for the separator view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class SeparatorView : UserControl
    {
        public SeparatorView()
        {
            InitializeComponent();
        }
    }
}
