/*
 * Runs the settings dialog. It lists the injected categories, shows the selected one in an
 * inspector, and on Save lets each category react to old versus new settings before the settings
 * manager stores them. Any other button reverts the edits. ResetSettingsToDefault puts defaults
 * into the working copy after the user confirms, and Save is still needed to store them.
 */
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Protos.GarviZa;
using System.ComponentModel;
using GarviZa.Modules.SettingsEditor.Commands;
using GarviZa.Properties;
using System.Reflection;
using ELROLIA.Common;
using ELROLIA.Common.Framework;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;

namespace GarviZa.Modules.SettingsEditor;

public partial class SettingsEditorDialog : DialogBase, ISettingsDialog
{
    #region Private fields

    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);

    private readonly IDialogManager _dialogManager;
    private readonly ISettingsManager _settingsManager;

    #endregion Private fields

    #region Public properties

    public IObservableCollection<ISettingsCategory> Categories { get; } = new BindableCollection<ISettingsCategory>();

    /// <summary>
    /// Switching category opens it and rebuilds the inspector; setting the same category again does
    /// nothing.
    /// </summary>
    public ISettingsCategory? SelectedCategory { get => field; set
        {
            if (Equals(field, value))
                return;

            field = value;
            OnSelectedCategoryChanged();
            OnPropertyChanged(nameof(SelectedCategory));
        }}

    public InspectorViewModel CurrentCategoryInspector { get; } = new InspectorViewModel();

    #endregion Public properties

    #region Constructors

    public SettingsEditorDialog(IDialogManager dialogManager, ISettingsManager settingsManager, IEnumerable<ISettingsCategory> categories)
    {
        ArgumentNullException.ThrowIfNull(dialogManager);
        ArgumentNullException.ThrowIfNull(settingsManager);
        ArgumentNullException.ThrowIfNull(categories);

        _dialogManager = dialogManager;
        _settingsManager = settingsManager;

        DisplayName = Resources.Settings;

        GenerateButtons<SettingsDialogButtons>([SettingsDialogButtons.Save, SettingsDialogButtons.Cancel]);

        Categories.AddRange(categories);
    }

    #endregion Constructors

    #region Protected methods

    protected override void OnOpened()
    {
        // Picks the first category whose IsVisible is true, so a hidden one such as SafetyCategory
        // is passed over; with none visible the selection is null.
        SelectedCategory = Categories.FirstOrDefault(c => c.IsVisible);
    }

    private void OnSelectedCategoryChanged()
    {
        // OnOpened runs first, so the category's values are brought up to date before the
        // inspector reads them.
        SelectedCategory?.OnOpened();
        CurrentCategoryInspector.ClearInspectors();
        CurrentCategoryInspector.Inspect(SelectedCategory);
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        if (button.IsAccept)
        {
            // Categories are awaited one at a time in list order and get clones of the stored and
            // working settings, so each notice finishes before the next one and before Save.
            var oldSettings = _settingsManager.OldSettings.Clone();
            var newSettings = _settingsManager.Settings.Clone();
            foreach (var category in Categories)
            {
                await category.OnAccepting(oldSettings, newSettings);
            }

            _settingsManager.Save();

            Log.LogDebug("Saved settings.");
        }
        else
        {
            // Every button not marked as accept discards the edits by reloading the working copy
            // from the stored settings.
            RevertSettings();

            Log.LogDebug("Settings changes reverted.");
        }

        return await base.ButtonClickedHandlerAsync(button);
    }

    private void RevertSettings()
    {
        _settingsManager.RevertChanges();
    }

    #endregion Protected methods

    #region Public methods

    public async Task ResetSettingsToDefault()
    {
        var result = await _dialogManager.ShowResultDialogAsync(new MessageDialog<RestoreToDefaultMessage>()).ConfigureAwait(true);

        if (result.Result != RestoreToDefaultMessage.Restore)
            return;

        _settingsManager.RestoreDefault();

        foreach (var c in Categories)
        {
            // Each category is refreshed, visible or not, so bound editors show the defaults.
            c.Refresh();
        }
    }
    #endregion
}
