/*
 * Registers the project overview command and a handler that delegates opening the overview
 * document to the project manager. The handler is enabled only while a project view model exists,
 * and Run returns the manager's task unchanged.
 */
using Gemini.Framework;
using Gemini.Framework.Commands;
using AutoMapper;
using Google.Protobuf;
using GarviZa.Modules.ProjectManager.Dialogs;
using System;
using System.Windows;
using Gemini.Framework.Dialogs;
using System.Threading.Tasks;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.ProjectManager.Commands
{
    /// <summary>
    /// Command definition for the ELROLIA Project Overview document
    /// </summary>
    public class OpenProjectOverviewDocumentCommand : CommandDefinition
    {
        public override string Name => "Project.Overview";
        public override string Icon => Icons.Home;

        public class Handler : GlobalCommandHandler<OpenProjectOverviewDocumentCommand>
        {
            private readonly IProjectManager _projectManager;
            public Handler(IProjectManager projectManager)
            {
                _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
            }

            public override void Update(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                command.Enabled = _projectManager.ProjectViewModel != null;
            }

            public override Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                // Run does not recheck ProjectViewModel here, so with no project the call still
                // reaches OpenOverviewDocument and any null handling is up to it.
                return _projectManager.OpenOverviewDocument();
            }
        }
    }
}
