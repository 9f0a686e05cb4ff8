/*
 * Defines a command that promotes a selected logic block's outputs to memories in the active logic
 * editor. Its global handler reads the shell's selected document. Update enables the command only
 * when that document is a LogicEditorViewModel with exactly one selected block, and that block has
 * at least one enabled output connector without connections. Run checks the document again and
 * wraps the promotion of every selected block in one batch action on the current page's graph.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Modules.Shell;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class PromoteOutputsToMemoriesCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Edit.PromoteOutputsToMemories"; }
        }

        public override string Text
        {
            get { return "Promote outputs to memories"; }
        }

        public class Handler : GlobalCommandHandler<PromoteOutputsToMemoriesCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly IShell _shell;

            public Handler(IProjectManager projectManager, IShell shell)
            {
                if (projectManager == null)
                    throw new ArgumentNullException("projectManager");

                if (shell == null)
                    throw new ArgumentNullException("shell");

                _projectManager = projectManager;
                _shell = shell;
            }

            public override void Update(Command command)
            {
                if (command == null)
                    throw new ArgumentNullException("command");

                var logicEditorViewModel = _shell.SelectedDocument as LogicEditorViewModel;
                // Example: a single block with output A connected and output B unconnected enables
                // the command, while two selected blocks, or one block whose outputs are all
                // connected, disables it.
                command.Enabled = logicEditorViewModel != null &&
                                  logicEditorViewModel.SelectedBlocks.Count() == 1 &&
                                  logicEditorViewModel.SelectedBlocks.Single().EnabledOutputConnectors.Any(o => !o.Connections.Any());
            }

            public override Task Run(Command command)
            {
                if (command == null)
                    throw new ArgumentNullException("command");

                var logicEditorViewModel = _shell.SelectedDocument as LogicEditorViewModel;
                if (logicEditorViewModel == null)
                    return Task.CompletedTask;

                // Takes a snapshot of the selection, so the loop below works over a fixed list
                // while the graph changes.
                var selectedBlocks = logicEditorViewModel.SelectedBlocks.ToList();
                if (!selectedBlocks.Any())
                    return Task.CompletedTask;

                var graphViewModel = logicEditorViewModel.GraphConductor.CurrentPage.Graph;
                // If the batch cannot begin, nothing is promoted and the command finishes without
                // any effect.
                if (!graphViewModel.BeginBatchAction())
                    return Task.CompletedTask;
                foreach (var block in selectedBlocks)
                    logicEditorViewModel.GraphConductor.CurrentPage.Graph.PromoteBlockOutputsToMemories(block);
                graphViewModel.EndBatchAction();
                return Task.CompletedTask;
            }
        }
    }
}
