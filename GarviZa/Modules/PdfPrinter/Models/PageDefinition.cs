using System.Windows.Controls;
using System.Windows.Documents;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// Content that fills a page of its own: the flowing content keeps an empty page for it, which
/// the renderer replaces with the page packed here.
/// </summary>
public abstract class PageDefinition : ContentDefinition
{
    protected PageDefinition()
    {
        BreakPageBefore = true;
    }

    public bool LandscapeOrientation { get; set; }

    public abstract void PackActualPageIntoBorder(Border border, int pageNumber);

    protected override Block CreateBlock() => new BlockUIContainer(new Border());
}
