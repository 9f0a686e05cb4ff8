/*
 * Opens a dialog for entering ID numbers for the open project. The command is enabled only while a
 * project view model exists. Run checks for that view model again, then builds the dialog from it
 * and the dialog manager and waits for the dialog to finish.
 */
namespace GarviZa.Modules.ProjectManager.Commands
{
    using System;
    using System.Threading.Tasks;
    using GarviZa.Modules.Communication;
    using Gemini.Framework.Commands;
    using Gemini.Framework.Dialogs;

    public class EditIDNumbersCommand : CommandDefinition
    {
        public override string Name => "Project.EditIDNumbers";

        public class Handler : GlobalCommandHandler<EditIDNumbersCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly IDialogManager _dialogManager;

            public Handler(IProjectManager projectManager, IDialogManager dialogManager)
            {
                _projectManager = projectManager;
                _dialogManager = dialogManager;
            }

            public override void Update(Command command)
            {
                command.Enabled = _projectManager.ProjectViewModel != null;
            }

            public override async Task Run(Command command)
            {
                // Update only sets the enabled state, so Run checks again in case the project
                // closed before the command ran.
                if (_projectManager.ProjectViewModel == null)
                {
                    return;
                }

                var dialog = new EnterIdNumbersDialog(_projectManager.ProjectViewModel, _dialogManager);
                await _dialogManager.ShowDialogAsync(dialog);
            }
        }
    }
}
