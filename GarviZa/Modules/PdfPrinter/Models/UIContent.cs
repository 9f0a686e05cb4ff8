using System.Windows;
using System.Windows.Documents;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// A WPF element placed in the flowing content.
/// </summary>
public class UIContent : ContentDefinition
{
    private readonly UIElement _element;

    public UIContent(UIElement element)
    {
        _element = element;
    }

    protected override Block CreateBlock() => new BlockUIContainer(_element);
}
