/*
 * Registers the Save command and a handler whose enabled state and label track whether the current
 * project needs saving. The constructor subscribes to project changes, and each change hooks the
 * new project's LogicChanged event. Edits then trigger a WPF requery, which lets Update recompute
 * Enabled and Text. Run hands the actual save to the project manager.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager.Dialogs;
using GarviZa.Properties;
using ELROLIA.Common.Framework;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace GarviZa.Modules.ProjectManager.Commands
{
    /// <summary>
    /// Command definition for saving the current project
    /// </summary>
    public class SaveProjectCommand : CommandDefinition
    {
        public override string Name => "File.Save";
        public override string Text => "_Save";
        public override string Icon => Icons.Save;

        public override KeyGesture Gesture => new KeyGesture(Key.S, ModifierKeys.Control);

        public class Handler : GlobalCommandHandler<SaveProjectCommand>
        {
            private readonly IProjectManager _projectManager;

            public Handler(IProjectManager projectManager)
            {
                _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));

                // Subscribing here means each project that becomes current after the handler is
                // created gets the LogicChanged hook; a project already current before
                // construction does not.
                _projectManager.CurrentProjectChanged += OnProjectChanged;
            }
            /// <summary>
            /// ProjectChanged events sets up a LogicChanged event.
            /// </summary>
            private void OnProjectChanged(object sender, EventArgs e)
            {
                var vm = _projectManager.ProjectViewModel;
                if (vm != null)
                {
                    vm.Project.LogicChanged += (o, args) =>
                    {
                        CommandManager.InvalidateRequerySuggested();
                    };
                }
            }

            public override void Update(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));

                var isDirty = _projectManager.CheckIsDirty();
                var isPasswordProtected = _projectManager.ProjectViewModel?.PasswordProtected ?? false;
                var hasFilePath = _projectManager.ProjectViewModel?.FilePath != null;

                // Example: a new project with no FilePath is enabled whatever its dirty state. A
                // saved, dirty, password-protected project is disabled, while a saved, dirty,
                // unprotected one is enabled.
                command.Enabled = _projectManager.ProjectViewModel != null && ((isDirty && !isPasswordProtected) || !hasFilePath);
                // With no project the label stays Save; only a loaded project with nothing to save
                // shows Saved.
                command.Text = _projectManager.ProjectViewModel == null || command.Enabled ? Resources.Command_Save : Resources.Command_Saved;
            }

            public override Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                return _projectManager.SaveProject();
            }
        }
    }
}
