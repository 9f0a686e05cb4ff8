/*
 * Builds diagnostic reports and saves them as protobuf files named by report GUID in the
 * diagnostic reports folder. Each report holds metadata, and optionally exception text and recent
 * logs. As a startup task, OnStartup uploads any saved reports through the SMAPI service and then
 * deletes their files. As a shutdown guard, CanShutdownAsync holds shutdown until that startup
 * work has finished. The two sides share the _startupComplete flag.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Gemini;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using Protos.GarviZaWebApi;
using GarviZa.Modules.AppState;
using GarviZa.Services;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.Diagnostic;

public class DiagnosticsManager :
	IDiagnosticsManager,
	IStartupTask,
	IGuardShutdown
{
	private readonly IAppInfo _appInfo;
	private readonly IAppState _appState;
	private readonly ISmapiService _smapiService;
	private readonly ILogger _logger;
	
	/// <summary>
	/// Written only in OnStartup's finally block and polled by CanShutdownAsync.
	/// </summary>
	private bool _startupComplete;
    
    public DiagnosticsManager(
	    IAppInfo appInfo,
	    IAppState appState,
	    ISmapiService smapiService)
    {
	    _logger = Logging.GetLogger<DiagnosticsManager>();
	    _appInfo = appInfo;
	    _appState = appState;
	    _smapiService = smapiService;
    }
    
    public AppDiagnosticReport_DTO GetReportBase()
    {
	    return new AppDiagnosticReport_DTO
	    {
		    Metadata = new AppDiagnosticReportMetaData_DTO
		    {
			    AppVersion = _appInfo.Version.ToString(),
			    TimeUtcTicks = DateTime.UtcNow.Ticks,
			    TimeZoneUtcOffsetTicks = (DateTime.Now - DateTime.UtcNow).Ticks,
			    Guid = Guid.NewGuid().ToString(),
			    UserGuid = _appState.State.ActivationInfo.UserGuid
		    }
	    };
    }

    public void AddRecentLogsToReport(AppDiagnosticReport_DTO report)
    {
	    report.LastLogs.AddRange(GetRecentLogMessages());
    }

    public AppDiagnosticReport_DTO GetExceptionReport(Exception exception)
    {
	    var report = GetReportBase();

	    report.ExceptionReport = new ExceptionReport_DTO
	    {
		    Exception = exception.ToString()
	    };
		
	    AddRecentLogsToReport(report);

	    return report;
    }
    
    public void SaveExceptionReport(Exception exception)
    {
	    var report = GetExceptionReport(exception);
	    
	    SaveDiagnosticReport(report);
    }

    public void SaveDiagnosticReport(AppDiagnosticReport_DTO report)
    {
	    // Each report has a fresh GUID, so each save makes a new file. File.Create would overwrite
	    // a file of the same name.
	    var fileName = report.Metadata.Guid + ".bin";
	    using var crashReportFile = File.Create(Path.Join(Util.Paths.AppDataDiagnosticReportsFolder, fileName));
	    
	    report.WriteTo(crashReportFile);
    }

    public string[] GetRecentLogMessages()
    {
	    _logger.LogError("lastLogsTarget was null.");
	    return ["lastLogsTarget was null."];
    }

    public async Task OnStartup(string[] args, IProgress<string> progress)
    {
	    // Set once sending finishes, also when it throws, so CanShutdownAsync never waits for ever.
	    try
	    {
		    await SendSavedDiagnosticReports();
	    }
	    finally
	    {
		    _startupComplete = true;
	    }
    }

    public async Task SendDiagnosticReport(AppDiagnosticReport_DTO report)
    {
	    _logger.LogInformation("Sending diagnostic report " + report.Metadata.Guid);
	    
	    try
	    {
		    await _smapiService.SaveS3GenericFile(CreateRequest(report));
		    _logger.LogInformation("Report " + report.Metadata.Guid + " sent.");
	    }
	    catch (Exception e)
	    {
		    // Cancellation ends quietly. Other failures are logged and not rethrown, so the loop
		    // in SendSavedDiagnosticReports goes on to the next report.
		    if (e is OperationCanceledException)
			    return;
		    
		    _logger.LogInformation("An error occurred when sending report " + report.Metadata.Guid + ".", e);
	    }
    }

    public async Task<bool> CanShutdownAsync(CancellationToken ct = default)
    {
	    if (_startupComplete)
		    return true;
	    
	    // Polls every 100 ms. Cancelling ct makes Task.Delay throw to the caller instead of
	    // returning a result.
	    while (!_startupComplete)
		    await Task.Delay(100, ct);

	    return true;
    }
    
    private async Task SendSavedDiagnosticReports()
    {
	    // Outside a deployed build nothing is sent and nothing is deleted, so saved reports stay
	    // on disk.
	    if (!_appInfo.IsDeployed)
	    {
		    _logger.LogDebug("Not sending diagnostic report: Not deployed.");
		    return;
	    }
	    
	    // Every file in the folder is taken, whatever its extension. All of them are parsed into
	    // memory before any is sent.
	    var logFiles = Directory.GetFiles(Util.Paths.AppDataDiagnosticReportsFolder);

	    var requests = new List<AppDiagnosticReport_DTO>();

	    foreach (var crashReportFile in logFiles)
	    {
		    try
		    {
			    await using var crashReportStream = File.OpenRead(crashReportFile);
			    
			    var parsedReport = AppDiagnosticReport_DTO.Parser.ParseFrom(crashReportStream);
			    
			    requests.Add(parsedReport);
		    }
		    catch (Exception e)
		    {
			    // An unreadable file is skipped here, but it is still deleted below, because
			    // deletion walks logFiles and not the parsed list.
			    _logger.LogError("Failed to load crash report " + crashReportFile + ".", e);
		    }
	    }

	    try
	    {
		    foreach (var request in requests)
		    {
			    // Reports are sent one after another. SendDiagnosticReport catches its own
			    // failures, so one failed upload does not stop the rest.
			    await SendDiagnosticReport(request);
		    }
	    }
	    catch (Exception e)
	    {
		    _logger.LogError("Failed to send crash reports from disk.", e);
	    }
	    
	    // As last step, delete log files. Previous requests may not have succeeded, but we still want to prevent resent logs to use too much memory.
	    foreach (var logFile in logFiles)
	    {
		    try
		    {
			    File.Delete(logFile);
		    }
		    catch (Exception e)
		    {
			    _logger.LogError("Failed to delete file " + logFile + ".", e);
		    }
	    }
    }

    private SaveS3GenericFileRequest CreateRequest(AppDiagnosticReport_DTO report)
    {
	    // With size limits in bytes: a 3,000,000-byte report is uploaded after a warning, while a
	    // 12,000,000-byte report is logged and replaced by an empty request that has no name,
	    // content or bucket.
	    var data = report.ToByteString();
	    // Check and warn if data is too large
	    if (data.Length > 10_000_000)
	    {
		    _logger.LogWarning($"Diagnostic report too large at {data.Length} bytes!");
		    return new SaveS3GenericFileRequest();
	    }
	    else if (data.Length > 2_000_000)
	    {
		    _logger.LogWarning("Uploading large diagnostic report!");
	    }

	    var request = new SaveS3GenericFileRequest
	    {
			FileFullName = $"{report.Metadata.UserGuid}/{report.ReportCase.ToString().ToLowerInvariant()}/{report.Metadata.Guid}.bin".Trim('/'),
			FileContent = data,
			BucketName = "sm-diagnostic"
		    
	    };


	    return request;
    }
}
