using System.Windows.Controls;
using System.Windows.Media;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.LogicEditor.Views;
using GarviZa.Modules.PdfPrinter.UserControls;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// A logic page printed on a page of its own: the page's graph in print mode with its info
/// header, scaled to fit.
/// </summary>
public class LogicPageDefinition : PageDefinition
{
    private readonly LogicPageViewModel _page;

    public LogicPageDefinition(LogicPageViewModel page)
    {
        _page = page;
    }

    public override void PackActualPageIntoBorder(Border border, int pageNumber)
    {
        var view = new LogicPageView { DataContext = _page };
        view.SetPrintMode();
        view.LogicPageInfoBorder.Child = new LogicPageInfo { DataContext = _page.InfoViewModel };
        border.Child = new Viewbox { Stretch = Stretch.Uniform, Child = view };
    }
}
