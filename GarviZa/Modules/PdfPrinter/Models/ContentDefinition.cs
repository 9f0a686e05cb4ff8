using System.Windows.Documents;

namespace GarviZa.Modules.PdfPrinter.Models;

/// <summary>
/// One piece of the report's flowing content.
/// </summary>
public abstract class ContentDefinition
{
    public bool BreakPageBefore { get; set; }

    public void AddToDocument(BlockCollection blocks)
    {
        var block = CreateBlock();
        block.BreakPageBefore = BreakPageBefore;
        blocks.Add(block);
    }

    protected abstract Block CreateBlock();
}
