/*
 * Registers the CAN network editing command and a handler that shows the CAN networks dialog for
 * the current project view model, but only after a successful edit-password check. Enablement
 * follows the Project property while Run follows ProjectViewModel, so both must be set for the
 * dialog to appear.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager.Dialogs;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class EditSimpleCANConfigurationCommand : CommandDefinition
    {
        public override string Name => "Project.EditSimpleCAN";

        public class EditSimpleCANConfigurationCommandHandler : GlobalCommandHandler<EditSimpleCANConfigurationCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly IDialogManager _dialogManager;

            public EditSimpleCANConfigurationCommandHandler(IProjectManager projectManager, IDialogManager dialogManager)
            {
                _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
                _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
            }

            public override void Update(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                // Enabled reflects Project alone; Run still returns without effect if
                // ProjectViewModel is null.
                command.Enabled = _projectManager.Project != null;
            }

            public override async Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                if (_projectManager.ProjectViewModel != null)
                {
                    // CheckPasswordToEdit is awaited first; a false result ends Run silently, and
                    // the dialog is shown only once it returns true.
                    if (await _projectManager.ProjectViewModel.CheckPasswordToEdit())
                    {
                        await _dialogManager.ShowDialogAsync(new EditCANNetworksDialog(_projectManager.ProjectViewModel));
                    }
                }
            }
        }
    }
}
