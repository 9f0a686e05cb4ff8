/*
 * Resets the logic of every node in the open project to a single new page named Page 1. Update
 * enables the command only while a project is loaded, and Run checks the same condition again
 * before touching anything. Change notification is switched off during the reset, and one
 * logic-changed notice is raised afterward.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using GarviZa.Data;
using GarviZa.Modules.ProjectManager;

namespace GarviZa.Modules.Debugging.Commands
{
    /// <summary>
    /// This command removes all logic from the nodes.
    /// </summary>
    [CommandHandler]
    public class ClearAllLogicCommand : CommandDefinition
    {
        public override string Name => "Debug.ClearAllLogic" ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.Debugging.Commands.ClearAllLogicCommand::Name()' is null.");
        public override string Text => "Clear logic" ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.Debugging.Commands.ClearAllLogicCommand::Text()' is null.");
        
        public class Handler : GlobalCommandHandler<ClearAllLogicCommand>
        {
            private readonly IProjectManager _projectManager;

            public Handler(IProjectManager projectManager)
            {
                if (projectManager is null)
                {
                    throw new ArgumentNullException(nameof(projectManager), "[NullGuard] projectManager is null.");
                }

                _projectManager = projectManager;
            }

            public override void Update(Command command)
            {
                if (command is null)
                {
                    throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
                }

                command.Enabled = _projectManager.Project != null;
            }

            public override async Task Run(Command command)
            {
                if (command is null)
                {
                    throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
                }

                if(_projectManager.Project != null) 
                {
                    var prj = _projectManager.Project;
                    // Turned off before the loop and back on just before RaiseLogicChanged, so the
                    // edits to all nodes are announced once, after every node has been reset.
                    prj.NotifyLogicChange = false;
                    
                    foreach(Node node in _projectManager.Project.Nodes)
                    {
                        // Clearing first and then adding leaves each node with exactly one page: a
                        // node that had three pages ends with one named Page 1, and a node with
                        // none also gains one.
                        node.LogicContainer.Pages.Clear();
                        node.LogicContainer.Pages.Add(new LogicPage() { Name = "Page 1" });
                    }

                    prj.NotifyLogicChange = true;
                    prj.RaiseLogicChanged();
                }
            }
        }
    }
}
