/*
 * View for the export dialog; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ExportNodeTemplate;

public partial class ExportNodeTemplateDialogView : UserControl
{
    public ExportNodeTemplateDialogView()
    {
        InitializeComponent();
    }
}
