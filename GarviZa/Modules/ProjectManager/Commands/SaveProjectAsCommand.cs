/*
 * Registers the Save As command on Ctrl+Shift+S and a handler that forwards to the project
 * manager's SaveProjectAs. Unlike plain Save, the command is enabled whenever a project view model
 * exists, whatever its dirty state, file path or password protection.
 */
using Gemini.Framework.Commands;
using GarviZa.Modules.ProjectManager.Dialogs;
using ELROLIA.Common.Framework;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GarviZa.Modules.ProjectManager.Commands
{
    /// <summary>
    /// Command definition for saving the project under a new file name
    /// </summary>
    public class SaveProjectAsCommand : CommandDefinition
    {
        public override string Name => "File.SaveAs";
        public override string Icon => Icons.SaveAs;

        public override KeyGesture Gesture => new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift);

        public class Handler : GlobalCommandHandler<SaveProjectAsCommand>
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
                // No password check or null check on the view model happens here; whatever
                // SaveProjectAs returns or throws becomes the command's result.
                return _projectManager.SaveProjectAs();
            }
        }
    }
}
