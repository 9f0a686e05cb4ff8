using System.Collections.Generic;
using GarviZa.Modules.PdfPrinter.Dialogs;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// The report as an ordered list of contents on A4 pages (sizes in device-independent pixels,
/// 1/96 inch), with a header and footer repeated on every page.
/// </summary>
public class DocumentDefinition
{
    public DocumentDefinition(DocumentBuilderSettings settings)
    {
        Settings = settings;
    }

    public DocumentBuilderSettings Settings { get; }

    public HeaderDefinition? Header { get; set; }

    public FooterDefinition? Footer { get; set; }

    public List<ContentDefinition> SequentialContent { get; } = new();

    public double PageWidth => 793.7;

    public double PageHeight => 1122.5;

    public double Margin { get; set; } = 48;

    public double PrintAreaWidth => PageWidth - 2 * Margin;

    public double PrintAreaHeight => PageHeight - 2 * Margin;
}
