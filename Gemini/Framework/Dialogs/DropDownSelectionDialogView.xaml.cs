/*
 * Code-behind for the drop-down dialog's view; it only loads the XAML.
 */
namespace Gemini.Framework.Dialogs
{
    public partial class DropDownSelectionDialogView
    {
        public DropDownSelectionDialogView()
        {
            InitializeComponent();
        }
    }
}
