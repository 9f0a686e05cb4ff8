/*
 * Declares a project manager that joins the startup tasks and the shutdown guard; its constructor
 * keeps the dialog manager it is given and rejects null.
 */
using Data = GarviZa.Data;
using Gemini.Framework.Dialogs;
using Protos.GarviZa;
using Gemini;
using GarviZa.Data;

namespace GarviZa.Modules.ProjectManager;

public class ProjectManager : IProjectManager, IStartupTask, IGuardShutdown
{
    #region Private fields

    private readonly IDialogManager _dialogManager;

    #endregion Private fields

    #region Events

    public event EventHandler? CurrentProjectChanging;
    public event EventHandler? CurrentProjectChanged;
    public event EventHandler? ProjectSaved;
    public event EventHandler? ProjectOpened;

    #endregion Events

    #region Public properties

    public string CurrentDir { get; }
    public ProjectViewModel ProjectViewModel { get; private set; }
    public Project Project { get; private set; }

    #endregion Public properties

    #region Constructors

    public ProjectManager(IDialogManager dialogManager)
    {
        ArgumentNullException.ThrowIfNull(dialogManager);

        _dialogManager = dialogManager;
    }

    #endregion Constructors

    public Task<bool> CanShutdownAsync(CancellationToken ct = default(CancellationToken))
    {
        // Always reports that shutdown may proceed, so this manager never blocks closing the
        // application.
        return Task.FromResult(true)!;
    }

    public Task OnStartup(string[] args, IProgress<string> progress)
    {
        ArgumentNullException.ThrowIfNull(args);
        ArgumentNullException.ThrowIfNull(progress);

        // Only checks its arguments, then lets startup continue at once with an already completed
        // task.
        return Task.CompletedTask!;
    }

}
