using Protos.GarviZa;

namespace GarviZa.Modules.Diagnostic;

/// <summary>
/// Manages everything related to sending diagnostic reports.
/// </summary>
public interface IDiagnosticsManager
{
    /// <summary>
    /// Returns default diagnostic report.
    /// </summary>
    AppDiagnosticReport_DTO GetReportBase();

    /// <summary>
    /// Returns diagnostic report generated from exception
    /// </summary>
    AppDiagnosticReport_DTO GetExceptionReport(Exception exception);

    /// <summary>
    /// Saves diagnostic report from exception.
    /// </summary>
    void SaveExceptionReport(Exception exception);

    /// <summary>
    /// Returns array of recent log messages.
    /// </summary>
    string[] GetRecentLogMessages();

    /// <summary>
    /// Modifies report to include recent log messages.
    /// </summary>
    void AddRecentLogsToReport(AppDiagnosticReport_DTO report);

    /// <summary>
    /// Saves modified report to disk.
    /// </summary>
    void SaveDiagnosticReport(AppDiagnosticReport_DTO report);

    /// <summary>
    /// Sends report to Simplifier server.
    /// </summary>
    Task SendDiagnosticReport(AppDiagnosticReport_DTO report);
}
