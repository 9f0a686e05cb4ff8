/*
 * Defines the global "Edit.Preferences" command with the localized Settings text and icon; its
 * nested Handler opens the settings dialog through the dialog manager.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Properties;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.SettingsEditor.Commands;

public class ShowSettingsDialogCommand : CommandDefinition
{
    #region Public Properties

    public override string Name => "Edit.Preferences";

    public override string Text => Resources.Settings;

    public override string Icon => Icons.Settings;

    #endregion Public Properties

    #region Public Classes

    public class Handler : GlobalCommandHandler<ShowSettingsDialogCommand>
    {
        #region Constructors

        public Handler(IDialogManager dialogManager)
        {
            ArgumentNullException.ThrowIfNull(dialogManager);

            _dialogManager = dialogManager;
        }

        #endregion Constructors

        #region Public Methods

        public override Task Run(Command command)
        {
            ArgumentNullException.ThrowIfNull(command);

            // Shows whatever is registered for ISettingsDialog, which SettingsEditorDialog
            // implements. The task is passed straight back, so callers can await the dialog.
            return _dialogManager.ShowDialogAsync<ISettingsDialog>();
        }

        #endregion Public Methods

        #region Private Fields

        private readonly IDialogManager _dialogManager;

        #endregion Private Fields
    }

    #endregion Public Classes

}
