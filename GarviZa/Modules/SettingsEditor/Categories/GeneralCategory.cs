/*
 * Backs the general settings page. Each property reads and writes a value in the category's
 * Settings.General and raises a change notification only when the value differs, with inspector
 * attributes setting order and allowed choices. A theme change is applied through the theme
 * manager, and a changed projects folder is created on disk or replaced by the default path.
 * OnOpened and the outside-change override bring both back in line with current state, and
 * OnAccepting shows a restart notice when the language differs.
 */
using Gemini.Framework.Dialogs;
using Gemini.Framework.Themes;
using Protos.GarviZa;
using Util.Inspection.Attributes;
using GarviZa.Properties;

namespace GarviZa.Modules.SettingsEditor.Categories;

public class GeneralCategory : SettingsCategoryBase
{
    #region Private fields

    private readonly IThemeManager _themeManager;
    private readonly IDialogManager _dialogManager;

    #endregion Private fields

    #region Constructors

    public GeneralCategory(ISettingsManager settingsManager, IThemeManager themeManager, IDialogManager dialogManager) : base(settingsManager)
    {
        ArgumentNullException.ThrowIfNull(settingsManager);
        ArgumentNullException.ThrowIfNull(themeManager);
        ArgumentNullException.ThrowIfNull(dialogManager);
        _themeManager = themeManager;
        _dialogManager = dialogManager;
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Re-reads live state each time the page opens: a current theme key of "dark" maps to Dark,
    /// and any other key or no current theme maps to Light. Assigning Theme applies a theme only
    /// when it differs from the stored key.
    /// </summary>
    public override void OnOpened()
    {
        //Set the correct theme to be displayed. Selected theme might have changed from outside while Settings dialog is still open.
        if (_themeManager.CurrentTheme?.Key == "dark")
        {
            Theme = GarviZaThemeKey.Dark;
        }
        else
        {
            Theme = GarviZaThemeKey.Light;
        }

        //Reset default projects folder to the correct one if it no longer exists.
        if (!Directory.Exists(Settings.General.DefaultProjectFolder))
        {
            Settings.General.DefaultProjectFolder = Util.Paths.DefaultProjectsFolder;
        }
    }

    #endregion

    /// <summary>
    /// The InspectorInclude list limits the languages offered to these values.
    /// </summary>
    [InspectorOrder(1)]
    [InspectorInclude(
        GarviZaLanguage.English,
        GarviZaLanguage.German
        )]
    public GarviZaLanguage LanguageCode
    {
        get => Settings.General.Language;
        set
        {
            if (LanguageCode == value)
                return;

            Settings.General.Language = value;
            OnPropertyChanged(nameof(LanguageCode));
        }
    }
    [InspectorOrder(2)]
    [InspectorInclude(GarviZaThemeKey.Dark, GarviZaThemeKey.Light)]
    public GarviZaThemeKey Theme
    {
        get => Settings.General.ThemeKey;

        // The key is written before OnThemeChanged runs, so UpdateTheme looks up the new key;
        // UpdateTheme may then overwrite it.
        set
        {
            if (Theme == value)
                return;

            Settings.General.ThemeKey = value;
            OnThemeChanged();
            OnPropertyChanged(nameof(Theme));
        }
    }

    [InspectorFolderPicker]
    [InspectorOrder(3)]
    public string DefaultProjectFolder
    {
        get => Settings.General.DefaultProjectFolder;
        set
        {
            if (string.Equals(DefaultProjectFolder, value))
                return;

            // Null is stored as an empty string, and EnsureDefaultProjectFolderExists then
            // replaces it with the default projects folder.
            Settings.General.DefaultProjectFolder = value ?? string.Empty;
            OnDefaultProjectFolderChanged();
            OnPropertyChanged(nameof(DefaultProjectFolder));
        }
    }

    [InspectorOrder(4)]
    public bool StartSimulationPaused
    {
        get => Settings.General.StartSimulationPaused;
        set
        {
            if (StartSimulationPaused == value)
                return;

            Settings.General.StartSimulationPaused = value;
            OnPropertyChanged(nameof(StartSimulationPaused));
        }
    }

    [InspectorOrder(5)]
    public bool NoCheckUpdates
    {
        get => Settings.General.NoCheckUpdates;
        set
        {
            if (NoCheckUpdates == value)
                return;

            Settings.General.NoCheckUpdates = value;
            OnPropertyChanged(nameof(NoCheckUpdates));
        }
    }

    #region Private methods

    private void OnThemeChanged()
    {
        UpdateTheme();
    }
    private void OnDefaultProjectFolderChanged()
    {
        EnsureDefaultProjectFolderExists();
    }

    private void UpdateTheme()
    {
        // Themes are matched on the enum name in lower case, so Dark looks for "dark" and Light
        // looks for "light".
        var newTheme = _themeManager.Themes.FirstOrDefault(t => t.Key == Theme.ToString().ToLowerInvariant());
        if (newTheme == null)
        {
            // With no matching theme the page falls back to Light, and the setter runs UpdateTheme
            // again for "light". If that is also missing while Theme is already Light, the setter
            // returns early and the recursion ends.
            Theme = GarviZaThemeKey.Light;
            return;
        }

        _themeManager.SetTheme(newTheme);

        // Writes the key back from the theme actually applied: "light" gives Light and any other
        // key gives Dark.
        Settings.General.ThemeKey = newTheme.Key == "light" ? GarviZaThemeKey.Light : GarviZaThemeKey.Dark;
    }

    /// <summary>
    /// An empty path is replaced by the default folder through the setter, which calls back here to
    /// create that folder if it is missing. Any other missing path is created on disk.
    /// </summary>
    private void EnsureDefaultProjectFolderExists()
    {
        if (Directory.Exists(DefaultProjectFolder))
            return;

        if (string.IsNullOrEmpty(DefaultProjectFolder))
        {
            DefaultProjectFolder = Util.Paths.DefaultProjectsFolder;
            return;
        }

        Directory.CreateDirectory(DefaultProjectFolder);
    }

    protected override void OnSettingsChangedFromOutsideOverride()
    {
        UpdateTheme();

        EnsureDefaultProjectFolderExists();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// When the language changed, the task of the info message is returned, so the dialog waits for
    /// the notice before it saves.
    /// </summary>
    public override Task OnAccepting(Settings_DTO oldSettings, Settings_DTO newSettings)
    {
        ArgumentNullException.ThrowIfNull(oldSettings);
        ArgumentNullException.ThrowIfNull(newSettings);

        if (oldSettings.General.Language != newSettings.General.Language)
        {
            var msg = Resources.NewLanguageRequiresRestartMessage;

            return _dialogManager.ShowInfoMessage(msg)!;
        }
        return Task.CompletedTask!;
    }

    #endregion public methods
}
