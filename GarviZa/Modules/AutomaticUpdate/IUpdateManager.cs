namespace GarviZa.Modules.AutomaticUpdate;

/// <summary>
/// Update checks that the user triggers, as opposed to automatic ones.
/// </summary>
public interface IUpdateManager
{
    /// <summary>
    /// Manually requested update check. Checks for updates and displays a message box with result.
    /// </summary>
    Task UserRequestCheckForUpdates();
}
