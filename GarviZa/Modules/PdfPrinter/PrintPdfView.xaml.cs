using System.Windows.Controls;

namespace GarviZa.Modules.PdfPrinter
{
    /// <summary>
    /// Interaction logic for PrintPdfView.xaml
    /// </summary>
    public partial class PrintPdfView : UserControl
    {
        /// <summary>
        /// Code-behind only; the view's behaviour lives in its view model.
        /// </summary>
        public PrintPdfView()
        {
            InitializeComponent();
        }
    }
}
