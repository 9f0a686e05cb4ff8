using System.Windows.Documents;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// A paragraph of text; without a font size it takes the document's.
/// </summary>
public class TextContent : ContentDefinition
{
    public string Text { get; set; } = "";

    public double? FontSize { get; set; }

    protected override Block CreateBlock()
    {
        var paragraph = new Paragraph(new Run(Text));
        if (FontSize.HasValue)
            paragraph.FontSize = FontSize.Value;
        return paragraph;
    }
}
