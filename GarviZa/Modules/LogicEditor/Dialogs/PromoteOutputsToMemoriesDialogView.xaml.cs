using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Dialogs
{
    public partial class PromoteOutputsToMemoriesDialogView : UserControl
    {
        public PromoteOutputsToMemoriesDialogView()
        {
            InitializeComponent();
        }
    }
}
