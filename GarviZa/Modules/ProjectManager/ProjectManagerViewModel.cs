/*
 * Keeps at most one open project and drives its whole lifecycle: creating, opening, saving,
 * closing and restoring from a backup. A project is installed or removed only through the
 * ProjectViewModel setter, which disposes the previous view model and raises the changing and
 * changed events; before installing one, NewProject and SetProject call TryCloseCurrentProject so
 * unsaved edits can be saved or the switch cancelled. Opening a file tries the current ProjectFile
 * format, then an old format, then a raw Project_DTO stream, with the nested
 * ProjectIoExceptionHandler deciding whether a failed first attempt stops or falls through.
 * Commands, file drops, startup arguments and shell shutdown all lead into these same methods.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Documents;
using Caliburn.Micro;
using Gemini;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Documents;
using Gemini.Framework.Tools;
using Gemini.Modules.Shell;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Data.Exceptions;
using GarviZa.Data.Serialization;
using GarviZa.Data.Serialization.Logic;
using GarviZa.Data.Validation;
using GarviZa.Modules.AppState;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Modules.OnlineMode.Commands;
using GarviZa.Modules.ProjectManager.Commands;
using GarviZa.Modules.ProjectManager.Dialogs;
using GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;
using GarviZa.Modules.ProjectManager.Dialogs.ProjectSettingsDialog;
using GarviZa.Properties;
using elrolia.Util.Annotations;
using ELROLIA.Common;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using Util;

namespace GarviZa.Modules.ProjectManager;

public sealed class ProjectManagerViewModel
    : Tool,
        IProjectManager,
        IStartupTask,
        IGuardShutdown,
        IFileDropHandler,
        IGlobalCommandHandler,
        ICommandHandler<LoadProjectCommand>,
        ICommandHandler<NewProjectCommand>,
        ICommandHandler<CloseProjectCommand>
{
    private readonly ILogger _logger;
    private readonly IDialogManager _dialogManager;
    private readonly IProjectConverter _projectConverter;
    private readonly IProjectValidator _projectValidator;
    private readonly IBinCollectionManager _binCollectionManager;
    private readonly IProjectIoExceptionHandler _projectIoExceptionHandler;
    private readonly IShell _shell;
    /// <summary>
    /// The single open project, or null when none is open; it is written only through the
    /// ProjectViewModel property so that disposal and change events always accompany a swap.
    /// </summary>
    private ProjectViewModel? _projectViewModel;
    private readonly IAppState _appState;

    public override PaneLocation PreferredLocation => PaneLocation.Right;

    public ProjectFile? ProjectFile => ProjectViewModel?.ProjectFile;
    /// <summary>
    /// A project that has never been saved has no ProjectFile and so always counts as dirty.
    /// Otherwise ProjectFile.IsDirty judges only the last ProjectDto assigned, which is why
    /// CheckIsDirty and TryCloseCurrentProject convert the live Project into it first.
    /// </summary>
    public bool IsDirty => ProjectViewModel != null && (ProjectFile == null || ProjectFile.IsDirty);

    public event EventHandler? CurrentProjectChanging;
    public event EventHandler? CurrentProjectChanged;

    public event EventHandler? ProjectSaving;
    public event EventHandler? ProjectSaved;

    public event EventHandler? ProjectOpened;

    /// <summary>
    /// Assigned from outside; CanShutdownAsync asks it whether online mode is running before
    /// allowing shutdown.
    /// </summary>
    private StartOnlineModeCommand.Handler? _onlineModeCommand;
    private string? _currentDir;

    public string? CurrentDir
    {
        get => _currentDir;
        private set
        {
            // Ordinal comparison; assigning an equal path, including null over null, raises no
            // change notification.
            if (string.Equals(_currentDir, value, StringComparison.Ordinal))
            {
                return;
            }

            _currentDir = value;
            NotifyOfPropertyChange(() => CurrentDir);
        }
    }

    public ProjectViewModel? ProjectViewModel
    {
        get => _projectViewModel;
        private set
        {
            // Re-assigning the same instance returns here, so a view model still in use is never
            // disposed by its own assignment.
            if (Equals(_projectViewModel, value))
            {
                return;
            }

            // Listeners get CurrentProjectChanging while the old project is still reachable,
            // before it is disposed and replaced.
            OnProjectChanging();
            _projectViewModel?.Dispose();
            _projectViewModel = value;
            NotifyOfPropertyChange(() => ProjectFile);
            NotifyOfPropertyChange(() => IsDirty);
            NotifyOfPropertyChange(() => Project);
            NotifyOfPropertyChange(() => ProjectViewModel);
            // Runs last, so per-project setup and CurrentProjectChanged see the new value;
            // assigning null still raises the event with Project null.
            OnProjectChanged();
        }
    }

    public Project? Project => _projectViewModel?.Project;

    public StartOnlineModeCommand.Handler? OnlineModeCommand
    {
        get => _onlineModeCommand;
        set
        {
            if (Equals(_onlineModeCommand, value)) { return; }
            _onlineModeCommand = value;
            NotifyOfPropertyChange(nameof(OnlineModeCommand));
        }
    }

    public ProjectManagerViewModel(
        ILogger<ProjectManagerViewModel> logger,
        IDialogManager dialogManager,
        IShell shell,
        IProjectConverter projectConverter,
        IProjectValidator projectValidator,
        IBinCollectionManager binCollectionManager,
        IEventAggregator eventAggregator,
        IAppState appState
    )
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
        _shell = shell ?? throw new ArgumentNullException(nameof(shell));
        _projectConverter = projectConverter ?? throw new ArgumentNullException(nameof(projectConverter));
        _projectValidator = projectValidator ?? throw new ArgumentNullException(nameof(projectValidator));
        _binCollectionManager = binCollectionManager ?? throw new ArgumentNullException(nameof(binCollectionManager));
        // The aggregator is needed only for the subscription below, so it is checked but not
        // stored.
        if (eventAggregator == null)
            throw new ArgumentNullException(nameof(eventAggregator));
        _appState = appState ?? throw new ArgumentNullException(nameof(appState));

        // Built here rather than injected; it shares the same dialog manager to show load errors.
        _projectIoExceptionHandler = new ProjectIoExceptionHandler(_dialogManager);

        eventAggregator.SubscribeOnUIThread(this);
        DisplayName = Resources.ProjectManager;
        // Lets the manager reopen the overview whenever the shell runs out of documents.
        shell.ActiveDocumentChanged += OnShellDocumentChanged;
    }

    Task ICommandHandler<CloseProjectCommand>.Run(Command command)
    {
        return TryCloseCurrentProject();
    }

    void ICommandHandler<CloseProjectCommand>.Update(Command command)
    {
        // Closing is offered only while a project is open; load and new are always enabled.
        command.Enabled = ProjectViewModel != null;
    }

    Task ICommandHandler<LoadProjectCommand>.Run(Command command)
    {
        return OpenProjectDialog();
    }

    void ICommandHandler<LoadProjectCommand>.Update(Command command)
    {
        command.Enabled = true;
    }

    Task ICommandHandler<NewProjectCommand>.Run(Command command)
    {
        return NewProject();
    }

    void ICommandHandler<NewProjectCommand>.Update(Command command)
    {
        command.Enabled = true;
    }

    /// <summary>
    /// Opens an existing project file (.simple)
    /// </summary>
    /// <param name="path">Full File path</param>
    /// <returns>true when successful</returns>
    public Task<bool> OpenProject(string path)
    {
        return OpenProjectFile(path);
    }

    /// <summary>
    /// Checks if the currently loaded project content is different from the project file.
    /// </summary>
    /// <returns>true if it is dirty, else false. </returns>
    public bool CheckIsDirty()
    {
        // No project means nothing to lose; a project with no file has never been saved and is
        // always dirty.
        if (Project is null) return false;
        if (ProjectFile is null) return true;
        // Refreshes the stored DTO from the live model so the comparison includes edits made since
        // the last save or load.
        ProjectFile.ProjectDto = _projectConverter.Convert(Project);
        return ProjectFile.IsDirty;
    }

    /// <summary>
    /// Saves the current project to a project file. if no filepath exists, open a save dialog.
    ///
    /// </summary>
    /// <returns>false, if saving fails or user cancels. true, if save dialog is confirmed or a ProjectFile already exists.</returns>
    public async Task<bool> SaveProject()
    {
        if (ProjectViewModel is null)
        {
            _logger.LogError("ProjectViewModel == null??");
            return false;
        }

        string? oldFilePath = null;
        // A project never written to disk has no file to save into, so the user is asked for a
        // path instead.
        if (ProjectViewModel.ProjectFile is null)
        {
            return await SaveProjectAs();
        }
        // A name that no longer matches the file name is treated as a rename, e.g. FilePath
        // "C:\p\Plant.simple" with Name "Line2" gives a new ProjectFile at "C:\p\Line2.simple",
        // and "C:\p\Plant.simple" is remembered for deletion after the write.
        if (ProjectViewModel.Name != Path.GetFileNameWithoutExtension(ProjectViewModel.FilePath))
        {
             //the project file has been renamed, we need to create a new .simple file!
             oldFilePath = ProjectFile?.Path;
             string newPath = Path.Combine(Path.GetDirectoryName(ProjectViewModel.FilePath)!, ProjectViewModel.Name + ".simple");
             ProjectViewModel.ProjectFile = new ProjectFile(newPath);
        }
        // ProjectFile resolves through the view model, so after a rename this fills the new file,
        // not the old one.
        ProjectFile.ProjectDto = _projectConverter.Convert(Project!);
        try
        {
            // Saving fires before the write and Saved only after it succeeds; RaiseProjectSaved
            // also moves CurrentDir to the saved file's directory.
            RaiseProjectSaving();
            ProjectViewModel.ProjectFile.Save();
            RaiseProjectSaved();
        }
        catch (SystemException e)
        {
            // Any SystemException, such as an I/O or access error, is reported and ends with
            // false; the deletion below is then skipped, so the old file stays on disk.
            await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorFailedToSaveProject, e.Message));
            return false;
        }
        // The old file is removed only after the renamed copy was written; an IOException while
        // deleting is logged and the save still reports success.
        if (oldFilePath != null)
        {
            //file has been renamed && successfully written to new file => delete old file
            if (File.Exists(oldFilePath))
            {
                try
                {
                    File.Delete(oldFilePath);
                }
                catch (System.IO.IOException ioEx)
                {
                    _logger.LogError(ioEx, "Failed to delete old project file after rename!");
                }
            }
        }
        return true;
    }

    public async Task<bool> SaveProjectAs()
    {
        if (ProjectViewModel is null) { return false; }
        if (Project is null) { return false; }
        // The user's chosen file name becomes the project name, so a later SaveProject finds name
        // and file name equal and does not treat it as a rename.
        var result = await _dialogManager.ShowSaveProjectDialog(ProjectViewModel.Name);
        if (result.YesWasClicked == false) { return false; }
        Project.Settings.ProjectName = result.FileNameWithoutExtension;
        ProjectViewModel.ProjectFile = new ProjectFile(result.FullPath) { ProjectDto = _projectConverter.Convert(Project) };
        try
        {
            RaiseProjectSaving();
            ProjectFile.Save();
            RaiseProjectSaved();
        }
        catch (SystemException e)
        {
            await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorFailedToSaveProject, e.Message));
            return false;
        }
        return true;
    }

    public BackupProject_DTO? GetBackupProject()
    {
        if (Project is null) return null;
        // A project that was never saved is backed up with an empty path; File.Exists on it is
        // false, so a restore leaves it unsaved.
        var path = ProjectViewModel?.FilePath ?? "";
        var project = _projectConverter.Convert(Project);
        return new BackupProject_DTO()
        {
            Path = path,
            Project = project
        };
    }

    public Project_DTO? GetSerializableProject()
    {
        if (Project is null) return null;
        return _projectConverter.Convert(Project);
    }

    public Task OpenOverviewDocument()
    {
        if (ProjectViewModel != null)
        {
            return _shell.OpenDocumentAsync(ProjectViewModel.OverviewDocument);
        }

        return Task.CompletedTask;
    }

    public async Task<bool> CanShutdownAsync(CancellationToken ct = default)
    {
        // With online mode running, the user must agree to stop it; refusing cancels shutdown
        // before the project is even checked for unsaved changes.
        if (OnlineModeCommand?.IsRunning == true && await OnlineModeCommand.AskUserIfStop() == false)
        {
            return false;
        }

        return await CanCloseAsync(ct);
    }

    protected void RaiseProjectSaving()
    {
        ProjectSaving?.Invoke(this, EventArgs.Empty);
    }

    protected void RaiseProjectSaved()
    {
        // Path.GetDirectoryName returns null for a null path, so CurrentDir becomes null when no
        // file is attached.
        CurrentDir = Path.GetDirectoryName(ProjectFile?.Path);
        ProjectSaved?.Invoke(this, EventArgs.Empty);
    }

    protected void RaiseProjectOpened()
    {
        CurrentDir = Path.GetDirectoryName(ProjectFile?.Path);
        ProjectOpened?.Invoke(this, EventArgs.Empty);
    }

    private void OnShellDocumentChanged(object? sender, EventArgs e)
    {
        // When the last document closes while a project is open, the overview is reopened so the
        // project keeps one visible document.
        if (_shell.Documents.Any() == false && ProjectViewModel != null)
        {
            OpenOverviewDocument();
        }
    }

    protected override Task OnInitializeAsync(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Initializing!");
        return base.OnInitializeAsync(cancellationToken);
    }

    private void OnProjectChanged()
    {
        if (Project is not null)
        {
            // An edit password stored in the project marks the view model as protected; nothing
            // here clears the flag when no password is set.
            if (Project.PasswordContainer.EditProjectPassword.IsSet)
            {
                ProjectViewModel!.PasswordProtected = true;
            }

            // Memory reference blocks re-read their sources against the newly installed project.
            foreach (MemoryReferenceViewModel memoryReferenceViewModel in
                     ProjectViewModel!.BlockViewModels.OfType<MemoryReferenceViewModel>())
            {
                memoryReferenceViewModel.RefreshSource();
            }

            ProjectViewModel.UpdateToolbox();
        }

        RaiseCurrentProjectChanged();
    }

    public async Task NewProject()
    {
        Project newProject = new Project()
        {
            Settings = new ProjectSettings()
            {
                ProjectName = GarviZa.Data.Properties.Resources.NewProjectName,
                UserCompany = _appState.State.Settings.General.UserCompany,
                UserName = _appState.State.Settings.General.UserName,
                TargetVersionOrGitHash = _binCollectionManager.GetLatest()?.VersionOrGitHash,
            }
        };
        // Overrides the value set in the initializer: the latest binaries' semantic version as
        // text if present, otherwise their git hash, and null when there are no binaries at all.
        var latest = _binCollectionManager.GetLatest();
        newProject.Settings.TargetVersionOrGitHash = latest?.SemanticVersion != null
            ? latest?.SemanticVersion.ToString()
            : latest?.GitHash;

        // The new project is built and edited in the settings dialog before the current one is
        // touched, so cancelling leaves the open project as it was.
        ProjectViewModel newProjectViewModel = new(newProject);
        ProjectSettingsDialog dialog = new ProjectSettingsDialog(newProjectViewModel);
        await _dialogManager.ShowDialogAsync(dialog);
        //only create project if user pressed OK
        if (dialog.ClickedButton?.IsDefault != true) return;

        if (ProjectViewModel is not null)
        {
            // If the user cancels the save prompt or the save fails, the freshly configured
            // project is dropped and the old one stays open.
            if (await TryCloseCurrentProject() == false)
            {
                return;
            }
        }

        ProjectViewModel = newProjectViewModel;

        await OpenOverviewDocument();
        // A new project opens straight into adding its first node.
        await IoC.Get<ICommandService>().GetTargetableCommand(typeof(AddNodeCommand)).ExecuteAsync();
    }

    /// <summary>
    /// Checks if the project is already saved and can be closed.
    /// </summary>
    /// <returns>true if current project has been saved and can be closed.</returns>
    [MustUseReturnValue]
    public async Task<bool> TryCloseCurrentProject()
    {
        if (ProjectViewModel is null)
        {
            return true;
        }

        // Syncs the stored DTO with the live model so IsDirty below reflects unsaved edits.
        if (ProjectFile is not null)
        {
            ProjectFile.ProjectDto = _projectConverter.Convert(Project!);
        }

        if (IsDirty)
        {
            // Cancel keeps the project open and returns false; Save closes only when the save
            // succeeds; any other answer closes without saving.
            var result = await _dialogManager.ShowResultDialogAsync(new MessageDialog<SaveBeforeCloseProject>());
            if (result.Result == SaveBeforeCloseProject.Cancel)
            {
                return false;
            }

            if (result.Result == SaveBeforeCloseProject.Save)
            {
                if (await SaveProject() == false)
                {
                    return false;
                }
            }
        }

        // Clearing the property disposes the view model and raises the change events before the
        // shell's documents are closed.
        ProjectViewModel = null;
        await _shell.CloseAllDocuments();

        return true;
    }

    public async Task<bool> OpenProjectDialog()
    {
        var fileDialogResult =
            await _dialogManager.ShowLoadProjectDialog();
        if (fileDialogResult.YesWasClicked == false)
        {
            return false;
        }

        return await OpenProjectFile(fileDialogResult.FullPath);
    }

    /// <summary>
    /// Returns true only when a project is installed; the three formats are tried in a fixed order,
    /// and only the first attempt's exceptions can route to the others.
    /// </summary>
    private async Task<bool> OpenProjectFile(string path)
    {
        try
        {
            _logger.LogInformation("Opening project file {file}", path);

            ProjectFile file = new(path);

            // Load fills file.ProjectDto, which the converter then turns into the model and a list
            // of connections it could not restore.
            file.Load();
            var convertResult = _projectConverter.Convert(file.ProjectDto);
            var finalProject = convertResult.Project;
            if (finalProject == null)
            {
                // Without a model there is no fallback to other formats; the converter's exception
                // is shown and false returned.
                await _dialogManager.ShowErrorMessage(string.Format(Resources.Message_FailedToLoadProject, convertResult.Exception));
                return false;
            }

            //back- migration of FrontPanewConfig::Pos5 => add cert!
            if (new SemanticVersion(file.Info?.AppSemanticVersion).CompareTo(new SemanticVersion("2.0.282-alpha")) <= 0)
            {
                var frontConfigs = finalProject.Nodes.Select(n => n.FrontPanelConfiguration);
                foreach (var frontConfig in frontConfigs)
                {
                    frontConfig.BtnPos5 = FrontPanelButton.Cert;
                }
            }

            // SetProject may refuse, because the user kept the old project or the load password
            // was wrong; the file is then not attached.
            if (await SetProject(finalProject) == false)
            {
                return false;
            }

            // The file is attached only after SetProject, and the project name is forced to the
            // file name, e.g. "C:\p\Line2.simple" gives "Line2", so SaveProject sees no rename.
            ProjectViewModel!.ProjectFile = file;
            Project!.Settings.ProjectName = Path.GetFileNameWithoutExtension(path);

            RaiseProjectOpened();

            if (convertResult.FailedConnections.Any())
            {
                // Lists each dropped connection, e.g. a source block on node 3 gives "(N03) Source
                // -> Target"; the :d2 format pads node numbers to two digits.
                string failedConnectionsString = string.Join("    \n", convertResult.FailedConnections.Select(f =>
                    $"(N{f.From.Node?.NodeNumber:d2}) {ProjectViewModel!.GetViewModelForBlock(f.From)?.DisplayName} -> {ProjectViewModel!.GetViewModelForBlock(f.To)?.DisplayName}"));
                await _dialogManager.ShowInfoMessage(
                    Resources.ConnectionsRemovedMessage + "\n" + failedConnectionsString);
            }

            return true;
        }
        catch (Exception ex)
        {
            // Unhandled exceptions are rethrown to the caller; handled ones that cannot continue
            // end the open with false, having already shown their message.
            ProjectLoadExceptionHandleResult exceptionResult = await _projectIoExceptionHandler.HandleExceptionAsync(ex);
            if (exceptionResult.Handled == false)
            {
                throw;
            }

            if (exceptionResult.CanTryContinue == false)
            {
                return false;
            }
            //Otherwise, try again as PB content?
        }

        // Reached only when the handler allowed continuing, i.e. the file was not readable in the
        // current format.
        if (await OpenProjectFileAsOldFormat(path))
        {
            return true;
        }

        _logger.LogDebug("Try to open raw Project_DTO file");
        try
        {
            // Last resort: the whole file parsed as one protobuf Project_DTO; success needs both a
            // model and SetProject accepting it, and any failure here is only logged.
            await using FileStream fh = File.OpenRead(path);
            var dto = Project_DTO.Parser.ParseFrom(fh);
            var convertResult = _projectConverter.Convert(dto);
            return convertResult.Success && await SetProject(convertResult.Project!);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to open raw Project_DTO file");
            return false;
        }
    }

    private async Task<bool> OpenProjectFileAsOldFormat(string path)
    {
        Project_DTO dto;
        try
        {
            await using var fh = File.OpenRead(path);
            // Any read or parse failure is shown to the user and ends this attempt with false,
            // after which OpenProjectFile still tries the raw DTO format.
            dto = _projectConverter.LoadFromOldFormat(fh);
        }
        catch (Exception ex)
        {
            //invalid format!
            await _dialogManager.ShowErrorMessage(ex.Message);
            return false;
        }

        var convertResult = _projectConverter.Convert(dto);
        if (convertResult.FailedConnections.Any())
        {
            await _dialogManager.ShowInfoMessage(Resources.ErrorSomeConnectionsRemovedLoading);
        }

        // Thrown outside any try in OpenProjectFile, so it reaches whoever started the open.
        if (convertResult.Project is null)
        {
            throw new InvalidOperationException();
        }

        Project newProject = convertResult.Project;
        //migrate from old format
        foreach (var n in newProject.Nodes)
        {
            // Regenerate the front panel from the loaded blocks
            n.FrontPanelConfiguration = NodeFrontPanelConfiguration.GenerateFrontPanelFromBlocks(n.Blocks);
        }

        if (await SetProject(newProject) == false)
        {
            return false;
        }

        // No ProjectFile is attached, so the project counts as unsaved, CurrentDir becomes null,
        // and the next SaveProject asks for a path.
        RaiseProjectOpened();
        Project!.Settings.ProjectName = Path.GetFileNameWithoutExtension(path);
        return true;
    }

    /// <summary>
    /// Closes the current project, checks the load password of the new project and opens it.
    /// </summary>
    public async Task<bool> SetProject(Project newProject)
    {
        // The current project is closed before the password check, so a wrong password leaves no
        // project open at all.
        if (ProjectViewModel is not null)
        {
            if (await TryCloseCurrentProject() == false)
            {
                return false;
            }
        }

        if (await CheckLoadPassword(newProject) == false)
        {
            return false;
        }

        // The setter disposes nothing here because the close above already set the property to
        // null.
        ProjectViewModel = new ProjectViewModel(newProject);

        await OpenOverviewDocument();
        return true;
    }

    private async Task<bool> CheckLoadPassword(Project project)
    {
        // A project without a load password is accepted without asking.
        if (project.PasswordContainer.LoadProjectPassword.IsSet == false)
        {
            return true;
        }

        return await _dialogManager.CheckPassword(project.PasswordContainer.LoadProjectPassword, Resources.EnterPassword);
    }

    public override async Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
    {
        // Closing the pane first runs the normal save-or-discard prompt; the base class is
        // consulted only when the project actually closed.
        if (await TryCloseCurrentProject() == false)
        {
            return false;
        }

        return await base.CanCloseAsync(cancellationToken);
    }


    private void OnProjectChanging()
    {
        CurrentProjectChanging?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseCurrentProjectChanged()
    {
        CurrentProjectChanged?.Invoke(this, EventArgs.Empty);
    }

    public async Task HandleFileDrop(string[] files)
    {
        // Only the first .simple file is opened and everything else in the drop is ignored;
        // matching is case-sensitive, so ".SIMPLE" is not picked.
        if (files.Any(f => f.EndsWith(".simple")))
        {
            await OpenProjectFile(files.First(f => f.EndsWith(".simple")));
            return;
        }


        // skip negative outputs.
        foreach (var file in files.Where(f => f.EndsWith(".smn")))
        {
            if (await TryImportNode(file))
            {
                _logger.LogDebug("Imported node successfully. ");
                await OpenOverviewDocument();
            }
        }
    }

    private async Task<bool> TryImportNode(string file)
    {
        if (file.EndsWith(".smn") == false)
        {
            //unknown file type
            return false;
        }

        try
        {
            // A template that could not be read yields null and is skipped quietly.
            var dto = await NodeViewModel.CreateTemplateFromFile(file);
            if (dto is null)
            {
                return false;
            }

            Node newNode = _projectConverter.CreateNodeFromTemplate(dto);
            // The new node is numbered after the existing ones, e.g. four nodes give number 5;
            // with no open project the null access ends in the catch below and false.
            newNode.Settings.NodeNumber = Project!.Nodes.Count + 1;
            NodeSettingsDialog dlg = new(newNode);
            await _dialogManager.ShowDialogAsync(dlg);
            // Only an accepting button adds the node; closing the dialog in any other way discards
            // it.
            if (dlg.ClickedButton?.IsAccept != true)
            {
                return false;
            }

            Project!.Nodes.Add(newNode);
            return true;
        }
        catch (Exception e)
        {
            // Errors are logged and written to the console; the drop handler only sees false and
            // continues with the next file.
            _logger.LogError(e, "");
            Console.WriteLine(e);
            return false;
        }
    }

    public bool CanHandleFiles(string[] files)
    {
        // The same files HandleFileDrop takes: a project to open or node templates to import.
        return files.Any(f => f.EndsWith(".simple") || f.EndsWith(".smn"));
    }

    public double Priority => 100;

    public async Task OnStartup(string[] args, IProgress<string> progress)
    {
        IAppState appState = IoC.Get<IAppState>();
        BackupProject_DTO? backupProject = appState.State.BackupProject;


        // A stored backup means the last session did not end cleanly; the user decides whether to
        // restore it.
        if (backupProject != null)
        {
            MessageDialogResult<DefaultButtonType> result = await _dialogManager.ShowInfoMessage(
                Resources.RestoreProjectMessage,
                DefaultButtonType.Yes,
                DefaultButtonType.No
            );
            if (result.Result == DefaultButtonType.Yes)
            {
                await RestoreBackupProject(backupProject);
                // After a restore the backup is cleared and saved, and any file argument is
                // ignored; answering No keeps the backup stored and falls through to the
                // arguments.
                appState.State.BackupProject = null;
                appState.SaveState();
                return;
            }
        }

        // The first argument that ends in .simple is opened if it exists on disk; options such as
        // --log Debug may stand before it.
        var file = args.FirstOrDefault(a => a.EndsWith(".simple"));
        if (file != null && File.Exists(file))
        {
            await OpenProjectFile(file);
        }
    }

    public async Task RestoreBackupProject(BackupProject_DTO backupProject)
    {
        // A backup whose model cannot be built is reported as a load error and nothing is opened.
        var convertResult = _projectConverter.Convert(backupProject.Project);
        var project = convertResult.Project;
        if (project is not null)
        {
            ProjectFile? originalFile = null;
            // If the last saved file still exists and converts, it is compared with the backup;
            // exceptions from loading it are not caught here.
            if (File.Exists(backupProject.Path))
            { //try to load the original file from the last save
                originalFile = new ProjectFile(backupProject.Path);
                var originalConvertResult = _projectConverter.Convert(originalFile.Load());
                if (originalConvertResult.Success)
                {
                    var originalProject = originalConvertResult.Project;
                    var isOriginalValid = _projectValidator.Validate(originalProject!);
                    var isBackupValid = _projectValidator.Validate(project);

                    // Both projects must pass validation before their generated output is hashed
                    // and compared.
                    if (isOriginalValid.Success && isBackupValid.Success)
                    {
                        //check if the project hash is the same => the project differs only in the filePath!
                        var latest = _binCollectionManager.GetLatest();
                        var originalProjectHash = originalProject!.GenerateSl3(latest).Doc?.UpdateSha1();
                        var backupProjectHash = project.GenerateSl3(latest).Doc?.UpdateSha1();

                        // Equal SL3 hashes, built with the same latest binaries, mean the backup
                        // adds nothing, so the original opens bound to its file and is not dirty.
                        if (originalProjectHash != null && Sha1.Equals(originalProjectHash, backupProjectHash))
                        {
                            if (await SetProject(originalProject!) == false)
                            {
                                return;
                            }

                            ProjectViewModel!.ProjectFile = originalFile;
                            return;
                        }
                    }
                }
            }
            originalFile = null;
            // Otherwise the backup content opens; if the original path exists it is attached as
            // the file, so the project is dirty and a save overwrites that path.
            if (await SetProject(project) == false)
            {
                return;
            }

            if (File.Exists(backupProject.Path))
            {
                ProjectViewModel!.ProjectFile = new ProjectFile(backupProject.Path);
            }
        }
        else
        {
            await _dialogManager.ShowErrorMessage(
                string.Format(Resources.Message_FailedToLoadProject, convertResult.Exception));
        }
    }

    /// <summary>
    /// Sorts exceptions thrown while loading a project file into outcomes for OpenProjectFile,
    /// which reads Handled and CanTryContinue from the result.
    /// </summary>
    public class ProjectIoExceptionHandler : IProjectIoExceptionHandler
    {
        private readonly IDialogManager _dialogManager;

        public ProjectIoExceptionHandler(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
        }

        public async Task<ProjectLoadExceptionHandleResult> HandleExceptionAsync(Exception ex)
        {
            // Access and I/O errors are shown to the user and end the open, since no other format
            // would make the file readable.
            if (ex is UnauthorizedAccessException)
            {
                await _dialogManager.ShowErrorMessage(ex.Message);
                return new ProjectLoadExceptionHandleResult(true, false);
            }

            if (ex is IOException)
            {
                await _dialogManager.ShowErrorMessage(ex.Message);
                return new ProjectLoadExceptionHandleResult(true, false);
            }

            if (ex is LoadProjectException loadEx)
            {
                // A zip that turned out corrupt is reported and ends the open; any other
                // LoadProjectException continues silently to the next format.
                if (loadEx.WasZipButFileCorrupt)
                {
                    await _dialogManager.ShowErrorMessage(ex.Message);
                    return new ProjectLoadExceptionHandleResult(true, false);
                }

                return new ProjectLoadExceptionHandleResult(true, true);
            }

            // Data that is not in the expected format continues silently to the older formats.
            if (ex is InvalidDataException)
            {
                return new ProjectLoadExceptionHandleResult(true, true);
            }

            // Any other exception yields Handled false, so OpenProjectFile rethrows it.
            return new ProjectLoadExceptionHandleResult(false, false);
        }
    }

    internal interface IProjectIoExceptionHandler
    {
        Task<ProjectLoadExceptionHandleResult> HandleExceptionAsync(Exception ex);
    }
}
