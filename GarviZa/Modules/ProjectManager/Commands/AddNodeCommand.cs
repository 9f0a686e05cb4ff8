/*
 * Defines a project command that opens a wizard for adding a node. The nested handler enables the
 * command only while a project is loaded. When run, it shows a navigation dialog that starts at
 * the first new-node page. The dialog appears only if a project view model exists and its password
 * check for editing passes.
 */
namespace GarviZa.Modules.ProjectManager.Commands
{
    using System;
    using System.Threading.Tasks;
    using ELROLIA.Common.Framework;
    using Gemini.Framework.Commands;
    using Gemini.Framework.Dialogs;
    using Gemini.Framework.Dialogs.NavigationDialog;
    using GarviZa.Modules.ProjectManager.Dialogs.NewNode;
    using GarviZa.Properties;

    public class AddNodeCommand : CommandDefinition
    {
        public override string Name => "Project.AddNode";

        public override string? Icon => Icons.Plus;

        public class AddNodeCommandHandler : GlobalCommandHandler<AddNodeCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly IDialogManager _dialogManager;

            public AddNodeCommandHandler(IProjectManager projectManager, IDialogManager dialogManager)
            {
                _projectManager = projectManager;
                _dialogManager = dialogManager;
            }

            public override void Update(Command command)
            {
                // Enabling depends on Project, but Run requires ProjectViewModel, so an enabled
                // command can still return without showing anything.
                command.Enabled = _projectManager.Project != null;
            }

            public override async Task Run(Command command)
            {
                var addANodeViewModel = new NewNodeDialogPage1ViewModel();
                // If Project View Model is defined then check if user can edit.
                if (_projectManager.ProjectViewModel != null && (await _projectManager.ProjectViewModel.CheckPasswordToEdit()))
                {
                    // Show the wizard
                    await _dialogManager.ShowDialogAsync(new NavigationDialog(addANodeViewModel) { DisplayName = @Resources.AddANodeDisplayName });
                }
            }
        }
    }
}
