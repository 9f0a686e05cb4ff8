/*
 * Registers the password management command and a handler that opens the password manager dialog
 * for the current project view model. The dialog is shown only after CheckPasswordToEdit succeeds,
 * so changing passwords first requires passing the existing edit password. Update and Run both
 * test ProjectViewModel, which keeps Run a no-op if the project closed after the last state
 * refresh.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager.Dialogs.PasswordManagerDialog;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class ManagePasswordsCommand : CommandDefinition
    {
        public override string Name => "Project.ManagePasswords";
        public override string Icon => Icons.Key;

        public class Handler : GlobalCommandHandler<ManagePasswordsCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly IDialogManager _dialogManager;

            public Handler(IProjectManager projectManager, IDialogManager dialogManager)
            {
                _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
                _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
            }

            public override void Update(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                command.Enabled = _projectManager.ProjectViewModel != null;
            }

            public override async Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                if (_projectManager.ProjectViewModel != null)
                {
                    if (await _projectManager.ProjectViewModel.CheckPasswordToEdit())
                    {
                        // Run's task completes only when the ShowDialogAsync task completes; the
                        // dialog also receives this handler's own dialog manager instance along
                        // with the view model.
                        await _dialogManager.ShowDialogAsync(new ManagePasswordsDialog(_dialogManager, _projectManager.ProjectViewModel));
                    }
                }
            }
        }
    }
}
