/*
 * Copies the user name and company from the general settings into editable properties when it is
 * built. The inspector edits these copies, and Save writes both back and persists the settings in
 * one step. Invalid reruns validation against the MinLength attributes on each read, so it always
 * reflects the current edits.
 */
using System.Linq;
using Util.Inspection;
using Util.Inspection.Attributes;

// ReSharper disable CheckNamespace

namespace GarviZa.Modules.UserInfoForm
{
    using NullGuard;
    using SettingsEditor;

    public class UserProfileValues
    {
        private readonly ISettingsManager _settingsManager;

        /// <summary>
        /// Any validation result at all counts as invalid; nothing here looks at the kind of
        /// result.
        /// </summary>
        public bool Invalid => Validation.Validate(this).Any();

        public UserProfileValues(ISettingsManager settingsManager)
        {
            _settingsManager    = settingsManager ?? throw new System.ArgumentNullException(nameof(settingsManager));
            UserName        = settingsManager.Settings.General.UserName;
            UserCompanyName = settingsManager.Settings.General.UserCompany;
        }

        public void Save()
        {
            _settingsManager.Settings.General.UserName    = UserName;
            _settingsManager.Settings.General.UserCompany = UserCompanyName;
            // Both fields are written before the single persist call, so they are saved together.
            _settingsManager.Save();
        }

        /// <summary>
        /// The ordering values 1.0 and 2.0 list the name ahead of the company in the inspector.
        /// </summary>
        [InspectorOrder(1.0)] [MinLength(1)]
        public string? UserName { [return: AllowNull] get; [param: AllowNull] set; }

        [InspectorOrder(2.0)] [MinLength(1)]
        public string? UserCompanyName { [return: AllowNull] get; [param: AllowNull] set; }
    }
}
