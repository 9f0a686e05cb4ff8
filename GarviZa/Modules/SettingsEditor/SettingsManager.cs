/*
 * Keeps two sets of settings: the stored set in the app state, exposed as OldSettings, and a
 * working clone in Settings that the dialog edits. The constructor fills in defaults and missing
 * user info before it clones. Save copies the working clone into the app state, RevertChanges
 * reloads the clone from there, and RestoreDefault replaces it with defaults. Revert and restore
 * raise SettingsChangedFromOutside, so listeners learn that the working object was replaced
 * without going through the editors.
 */
using Util;
using Protos.GarviZa;
using ELROLIA.Common;
using ELROLIA.Common.Framework;
using GarviZa.Modules.AppState;
using System.Reflection;
using Microsoft.Extensions.Logging;

namespace GarviZa.Modules.SettingsEditor;

public class SettingsManager : ISettingsManager
{
    #region Private Fields

    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);

    private readonly IAppState _appState;

    #endregion Private Fields

    #region Public Properties

    public Settings_DTO Settings { get; set; }
    public Settings_DTO OldSettings => _appState.State.Settings;

    #endregion Public Properties

    #region Constructors

    public SettingsManager(IAppState appState)
    {
        ArgumentNullException.ThrowIfNull(appState);

        _appState = appState;

        // A first run with no stored settings gets the defaults, which set General, so the checks
        // below can read General directly.
        if (_appState.State.Settings == null)
        {
            _appState.State.Settings = GetDefaultSettings();
        }

        // Only an empty name is filled in, so activation data never overwrites a name the user
        // typed.
        if(string.IsNullOrEmpty(_appState.State.Settings.General.UserName))
        {
            // Init User Info from activation info if empty
            if(appState.State.ActivationInfo?.Name != null)
            {
                _appState.State.Settings.General.UserName = appState.State.ActivationInfo.Name;
            }
        }
        if (string.IsNullOrEmpty(_appState.State.Settings.General.UserCompany))
        {
            // Init User Info from activation info if empty
            if (appState.State.ActivationInfo?.Company != null)
            {
                _appState.State.Settings.General.UserCompany = appState.State.ActivationInfo.Company;
            }
        }

        // The clone is taken after the user info above is filled in, so the working copy holds the
        // same name and company as the stored copy.
        Settings = _appState.State.Settings.Clone();
    }

    #endregion Constructors

    #region Public Methods

    public Settings_DTO GetDefaultSettings()
    {
        // Builds a new object on every call, so callers can change the result freely.
        var settings = new Settings_DTO
        {
            General = new General_DTO
            {
                DefaultProjectFolder = Paths.DefaultProjectsFolder,
                Language = GarviZaLanguage.English,
                ThemeKey = GarviZaThemeKey.Dark,
            }
        };

        return settings;
    }

    public void RevertChanges()
    {
        Settings = _appState.State.Settings.Clone();
        RaiseSettingsChanged();
    }

    public void Save()
    {
        // Stores a clone rather than the working object itself, so after saving the app state and
        // the editors hold separate objects.
        _appState.State.Settings = Settings.Clone();
    }

    public void RestoreDefault()
    {
        // Defaults go only into the working copy; the stored settings change only if Save follows.
        Settings = GetDefaultSettings();
        RaiseSettingsChanged();
    }

    public event EventHandler SettingsChangedFromOutside;

    #endregion Public Methods

    #region Private methods

    private void RaiseSettingsChanged()
    {
        SettingsChangedFromOutside?.Invoke(this, EventArgs.Empty);
    }

    #endregion private methods
}
