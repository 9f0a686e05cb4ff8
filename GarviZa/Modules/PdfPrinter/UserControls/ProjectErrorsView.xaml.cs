/*
 * Code-behind for the ProjectErrorsView control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.PdfPrinter.UserControls
{
    /// <summary>
    /// Interaction logic for ProjectErrorsView.xaml
    /// </summary>
    public partial class ProjectErrorsView : UserControl
    {
        public ProjectErrorsView()
        {
            InitializeComponent();
        }
    }
}
