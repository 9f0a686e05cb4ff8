using Protos.GarviZa;

namespace GarviZa.Modules.SettingsEditor;

/// <summary>
/// Handles the representation of "Settings_DTO" proto model. The class holds current instance of Settings_DTO, keeps a backup of old
/// settings to be used in edge, revert cases.
/// </summary>
public interface ISettingsManager
{
    /// <summary>
    /// Settings as currently edited.
    /// </summary>
    Settings_DTO Settings { get; }
    /// <summary>
    /// Snapshot used by RevertChanges.
    /// </summary>
    Settings_DTO OldSettings { get; }

    /// <summary>
    /// Gets default settings.
    /// </summary>
    Settings_DTO GetDefaultSettings();

    /// <summary>
    /// Will revert changes from the Old Settings.
    /// </summary>
    void RevertChanges();

    /// <summary>
    /// Saves the settings to disk.
    /// </summary>
    void Save();

    /// <summary>
    /// Restores default settings.
    /// </summary>
    void RestoreDefault();
    /// <summary>
    /// Raised when settings change outside the settings editor.
    /// </summary>
    event EventHandler SettingsChangedFromOutside;
}
