using Caliburn.Micro;
using Protos.GarviZa;

namespace GarviZa.Modules.SettingsEditor;

/// <summary>
/// SettingsCategory view model / available settings page.
/// </summary>
public interface ISettingsCategory : INotifyPropertyChangedEx
{
    /// <summary>
    /// Title shown for the settings page.
    /// </summary>
    string DisplayName { get; }
    /// <summary>
    /// Hidden categories are not listed.
    /// </summary>
    bool IsVisible { get; }
    void OnOpened();
    /// <summary>
    /// Called on accept with settings before and after, so a category can react to changes.
    /// </summary>
    Task OnAccepting(Settings_DTO oldSettings, Settings_DTO newSettings);
}
