/*
 * Registers the project settings command and its global handler, which opens a settings dialog
 * bound to the current project view model. Update enables the command only while a project view
 * model exists. Run checks that again before building the dialog, so the dialog always receives a
 * non-null view model.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager.Dialogs.ProjectSettingsDialog;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class EditProjectSettingsCommand : CommandDefinition
    {
        public override string Name => "Project.ProjectSettings";
        public override string Icon => Icons.Edit;

        public class Handler : GlobalCommandHandler<EditProjectSettingsCommand>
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

            public override Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                // Update's result may be stale when Run fires. If the view model is missing here,
                // the command ends with an already completed task instead of passing null to the
                // dialog.
                if (_projectManager.ProjectViewModel == null)
                {
                    return Task.CompletedTask;
                }

                return _dialogManager.ShowDialogAsync(new ProjectSettingsDialog(_projectManager.ProjectViewModel));
            }
        }
    }
}
