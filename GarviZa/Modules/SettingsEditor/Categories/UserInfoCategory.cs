/*
 * Lets the user edit the name and company held in the general settings, raising a change
 * notification only when the text actually changes.
 */
using Gemini.Framework.Dialogs;
using Gemini.Framework.Themes;
using Protos.GarviZa;
using GarviZa.Modules.AppState;
using Util.Inspection.Attributes;
using GarviZa.Properties;

namespace GarviZa.Modules.SettingsEditor.Categories;

public class UserInfoCategory : SettingsCategoryBase
{
    #region Constructors

    public UserInfoCategory(ISettingsManager settingsManager, IAppState appState) : base(settingsManager)
    {
        ArgumentNullException.ThrowIfNull(settingsManager);
        ArgumentNullException.ThrowIfNull(appState);
    }

    #endregion Constructors

    [InspectorOrder(1)]
    public string UserName
    {
        get => Settings.General.UserName;
        set
        {
            if (string.Equals(UserName, value))
                return;

            // Null from the editor is stored as an empty string, so this setter never makes the
            // settings value null.
            Settings.General.UserName = value ?? "";
            OnPropertyChanged(nameof(UserName));
        }
    }

    
    [InspectorOrder(2)]
    public string UserCompany
    {
        get => Settings.General.UserCompany;
        set
        {
            if (string.Equals(UserCompany, value))
                return;

            Settings.General.UserCompany = value ?? "";
            OnPropertyChanged(nameof(UserCompany));
        }
    }

}
