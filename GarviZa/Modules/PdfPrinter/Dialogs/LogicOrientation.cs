/*
 * Orientation choice for logic printouts: landscape or portrait.
 */
namespace GarviZa.Modules.PdfPrinter.Dialogs;

public enum LogicOrientation
{
    Landscape,
    Portrait
}
