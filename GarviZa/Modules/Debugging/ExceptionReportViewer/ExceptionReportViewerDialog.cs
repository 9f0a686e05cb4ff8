/*
 * Opens a saved diagnostic report and shows it in three ways: as indented JSON text, in an
 * inspector, and as a project that can be restored. The report comes from the load-file dialog or
 * from a path. The report's project is moved into LoadedProject before the JSON and inspector are
 * built, so neither of them contains it. LoadProject then hands that project to the project
 * manager through the same restore path used for backup projects. Parse and format errors are
 * swallowed, and the earlier state stays as it was.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Protos.GarviZa;
using GarviZa.Modules.ProjectManager;
using Util;
using Caliburn.Micro;

namespace GarviZa.Modules.Debugging.ExceptionReportViewer;

public class ExceptionReportViewerDialog : DialogBase
{
    private readonly IDialogManager _dialogManager;
    
    public InspectorViewModel Inspector { get; }
    

    private Project_DTO? _loadedProject;
    public Project_DTO? LoadedProject
    {
        get => _loadedProject;
        set
        {
            // Protobuf messages compare by value, so loading an identical project again raises no
            // change notification.
            if (Equals(_loadedProject, value))
                return;

            _loadedProject = value;
            NotifyOfPropertyChange(() => LoadedProject);
        }
    }

    private string? _json;

    public string? Json
    {
        get => _json;
        set
        {
            if (string.Equals(_json, value, StringComparison.Ordinal))
                return;

            _json = value;
            NotifyOfPropertyChange(() => Json);
        }
    }

    public ExceptionReportViewerDialog(IDialogManager dialogManager)
    {
        Inspector = new InspectorViewModel();
        _dialogManager = dialogManager;
        BottomButtons.Add(new CloseButton());
    }

    public async Task OpenReport()
    {
        // The file dialog starts in the folder where DiagnosticsManager saves its reports.
        var fileToOpen = await _dialogManager.ShowLoadFileDialog(Paths.AppDataDiagnosticReportsFolder);
        if (!fileToOpen.YesWasClicked)
            return;
			
        OpenReport(fileToOpen.FullPath);
    }
    
    public bool CanLoadProject() => LoadedProject != null;
    public async Task LoadProject()
    {
        // The report holds the project as it was at the crash, the same copy the crash saved as
        // the backup project, so it is restored the same way.
        var projectManager = (ProjectManagerViewModel)IoC.Get<IProjectManager>();
        await projectManager.RestoreBackupProject(new BackupProject_DTO { Project = LoadedProject });
    }
    public void OpenReport(string fileName)
    {
        // The file is opened outside the try, so a missing or locked file throws to the caller.
        // Only parse and format failures are swallowed.
        using var stream = File.OpenRead(fileName);

        try
        {
            var report = AppDiagnosticReport_DTO.Parser.ParseFrom(stream);

            if (report.ProjectFile != null)
            {
                LoadedProject = report.ProjectFile;
                // Clearing ProjectFile keeps the project out of the JSON text and the inspector.
                // LoadedProject still holds it, so LoadProject can restore it.
                report.ProjectFile = null;
            }


            // A protobuf message's ToString yields compact JSON, which is reparsed here only to
            // indent it.
            Json = JToken.Parse(report.ToString()).ToString(Formatting.Indented);
            Inspector.Inspect(report);
        }
        catch (Exception)
        {
        }
    }
}
