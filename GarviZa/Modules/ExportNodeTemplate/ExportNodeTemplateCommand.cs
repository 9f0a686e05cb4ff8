/*
 * Defines a global command that opens the node-template export dialog. Its handler receives the
 * dialog manager, project manager and app state through its constructor. When run, it builds an
 * ExportNodeTemplateDialog for the first node of the current project and shows it.
 */
using Gemini.Framework.Commands;
using GarviZa.Modules.AppState;
using GarviZa.Modules.ProjectManager;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GarviZa.Modules.ExportNodeTemplate;

public class ExportNodeTemplateCommand : CommandDefinition
{
    public override string Name => "Export node template";

    public class Handler : GlobalCommandHandler<ExportNodeTemplateCommand>
    {
        private readonly Gemini.Framework.Dialogs.IDialogManager _dialogManager;
        private readonly IProjectManager _projectManager;
        private readonly IAppState _appState;

        public Handler(
            Gemini.Framework.Dialogs.IDialogManager dialogManager,
            IProjectManager projectManager,
            IAppState appState)
        {
            _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
            _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
            _appState = appState ?? throw new ArgumentNullException(nameof(appState));
        }

        public override Task Run(Command command)
        {
            // A null command throws before any dialog is built.
            if(command is null)
                throw new ArgumentNullException(nameof(command));

            // First() throws InvalidOperationException when the project has no nodes, and only the
            // first node in the list is passed to the dialog.
            return _dialogManager.ShowDialogAsync(new ExportNodeTemplateDialog(_projectManager.ProjectViewModel.Nodes.First()));
        }
    }
}
