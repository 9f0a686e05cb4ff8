/*
 * Code-behind for the LogicErrorItemView control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.PdfPrinter.UserControls
{
    /// <summary>
    /// Interaction logic for LogicErrorItemView.xaml
    /// </summary>
    public partial class LogicErrorItemView : UserControl
    {
        public LogicErrorItemView()
        {
            InitializeComponent();
        }
    }
}
