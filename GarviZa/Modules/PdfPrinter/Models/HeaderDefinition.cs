using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// Text docked at the top of every page.
/// </summary>
public class HeaderDefinition
{
    public string HeaderText { get; set; } = "";

    public UIElement GenerateElement()
    {
        var header = new TextBlock
        {
            Text = HeaderText,
            FontFamily = Pdf.FontFamily,
            FontSize = Pdf.FontSize(10),
            Margin = new Thickness(0, 0, 0, 8)
        };
        DockPanel.SetDock(header, Dock.Top);
        return header;
    }
}
