/*
 * Code-behind for the content dialog view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Dialogs
{
    public partial class ContentDialogView : UserControl
    {
        public ContentDialogView()
        {
            InitializeComponent();
        }
    }
}
