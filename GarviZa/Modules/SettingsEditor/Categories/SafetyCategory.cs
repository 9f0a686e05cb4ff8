/*
 * Registers a settings category that has no properties of its own and hides it from the dialog.
 */
using Gemini.Framework.Dialogs;
using Gemini.Framework.Themes;
using Protos.GarviZa;
using GarviZa.Modules.AppState;
using Util.Inspection.Attributes;
using GarviZa.Properties;

namespace GarviZa.Modules.SettingsEditor.Categories;

public class SafetyCategory : SettingsCategoryBase
{
    #region Constructors

    public SafetyCategory(ISettingsManager settingsManager) : base(settingsManager)
    {
        ArgumentNullException.ThrowIfNull(settingsManager);

        // Hidden categories are skipped when the dialog picks its first category on opening.
        IsVisible = false;
    }

    #endregion Constructors
}
