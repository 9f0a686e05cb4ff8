/*
 * Code-behind for the text label view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
    public partial class TextLabelView : UserControl
    {
        public TextLabelView()
        {
            InitializeComponent();
        }
    }
}
