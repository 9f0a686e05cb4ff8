using System.Windows.Controls;

namespace GarviZa.Modules.PdfPrinter.UserControls
{
    /// <summary>
    /// Interaction logic for LogicPageInfo.xaml
    /// </summary>
    public partial class LogicPageInfo : UserControl
    {
        /// <summary>
        /// Code-behind only; the page header content is bound to LogicPageInfoViewModel.
        /// </summary>
        public LogicPageInfo()
        {
            InitializeComponent();
        }
    }
}
