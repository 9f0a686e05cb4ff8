/*
 * Severity scope: errors only, with warnings, or with warnings and infos.
 */
namespace GarviZa.Modules.PdfPrinter.Dialogs;

public enum WhichErrors
{
    Errors,
    ErrorsWarnings,
    ErrorsWarningsInfos
}
