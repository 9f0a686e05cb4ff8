namespace GarviZa.Modules.PdfPrinter.Dialogs;

/// <summary>
/// Choices for one printed report: which findings to list, how logic pages lie and whether page
/// numbers alternate sides for double-sided printing.
/// </summary>
public class DocumentBuilderSettings
{
    public WhichErrors IncludeErrorSeverity { get; set; } = WhichErrors.ErrorsWarningsInfos;

    public LogicOrientation LogicOrientation { get; set; } = LogicOrientation.Landscape;

    public bool PrintDoubleSided { get; set; }
}
