using Gemini;
using Protos.GarviZa;
using GarviZa.Data;

namespace GarviZa.Modules.ProjectManager;

/// <summary>
/// Owns the open project, its events, saving and opening, and takes part in startup and shutdown.
/// </summary>
public interface IProjectManager : IStartupTask, IGuardShutdown
{
    /// <summary>
    /// Raised before the current project is replaced; CurrentProjectChanged follows after.
    /// </summary>
    event EventHandler CurrentProjectChanging;
    event EventHandler CurrentProjectChanged;
    event EventHandler ProjectSaved;
    event EventHandler ProjectOpened;

    /// <summary>
    /// Current working directory of project manager.
    /// </summary>
    string CurrentDir { get; }

    /// <summary>
    /// View model wrapping the current project.
    /// </summary>
    ProjectViewModel ProjectViewModel { get; }
    Project Project { get; }

    /// <summary>
    /// Opens project at given path
    /// </summary>
    Task<bool> OpenProject(string path);

    /// <summary>
    /// Saves curren project to CurrentDir if it has one, or asks for location if new project.
    /// </summary>
    Task<bool> SaveProject();

    /// <summary>
    /// Opens a save dialog and users saves the current project to location.
    /// </summary>
    Task<bool> SaveProjectAs();

    /// <summary>
    /// Opens the project overview document.
    /// </summary>
    Task OpenOverviewDocument();

    /// <summary>
    /// Reports whether the project has unsaved changes.
    /// </summary>
    bool CheckIsDirty();

    /// <summary>
    /// Gets backup project data for startup manager
    /// </summary>
    BackupProject_DTO GetBackupProject();

    /// <summary>
    /// Returns the project as a DTO ready for serialisation.
    /// </summary>
    Project_DTO GetSerializableProject();
}
