/*
 * Code-behind for the dialog button strip view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Dialogs
{
    public partial class DialogButtons : UserControl
    {
        public DialogButtons()
        {
            InitializeComponent();
        }
    }
}
