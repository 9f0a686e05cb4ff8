using System.Windows;
using System.Windows.Controls;
using GarviZa.Modules.PdfPrinter.Dialogs;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// Text and page number docked at the bottom of every page.
/// </summary>
public class FooterDefinition
{
    public string FooterText { get; set; } = "";

    /// <summary>
    /// pageIndex is zero-based; the page shows pageIndex + 1. For double-sided printing the number
    /// of every second page moves to the left edge.
    /// </summary>
    public UIElement GenerateElement(DocumentBuilderSettings settings, int pageIndex)
    {
        var footer = new DockPanel { Margin = new Thickness(0, 8, 0, 0) };
        DockPanel.SetDock(footer, Dock.Bottom);

        var pageNumber = new TextBlock
        {
            Text = $"{pageIndex + 1}",
            FontFamily = Pdf.FontFamily,
            FontSize = Pdf.FontSize(12),
            HorizontalAlignment = settings.PrintDoubleSided && pageIndex % 2 != 0 ? HorizontalAlignment.Left : HorizontalAlignment.Center
        };
        DockPanel.SetDock(pageNumber, Dock.Bottom);
        footer.Children.Add(pageNumber);
        footer.Children.Add(new TextBlock
        {
            Text = FooterText,
            FontFamily = Pdf.FontFamily,
            FontSize = Pdf.FontSize(8)
        });
        return footer;
    }
}
