/*
 * Compiles the open project from a command bound to Ctrl+B. Update enables the command while a
 * project view model exists. When that project is compiled, Update also changes the label to show
 * the compiled state and the logic hash. Run starts compilation on the view model and ignores
 * cancellation.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ELROLIA.Common.Framework;
using GarviZa.Modules.ErrorList;

namespace GarviZa.Modules.ProjectManager.Commands
{
    using System;
    using Gemini.Framework.Commands;
    using Gemini.Framework.Dialogs;
    using Properties;

    public class CompileProjectCommand : CommandDefinition
    {
        public override string Name => "Project.Compile";

        public override string Icon => Icons.Compile;

        public override KeyGesture Gesture => new(Key.B, ModifierKeys.Control)!;

        public class Handler : GlobalCommandHandler<CompileProjectCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly IErrorList _errorList;
            private readonly IDialogManager _dialogManager;

            public Handler(IProjectManager projectManager, IErrorList errorList, IDialogManager dialogManager)
            {
                _projectManager = projectManager;
                _errorList = errorList;
                _dialogManager = dialogManager;
            }

            public override void Update(Command command)
            {
                command.Enabled = _projectManager.ProjectViewModel != null;

                // The property pattern is false when ProjectViewModel is null, so no project
                // counts as not compiled.
                var isCompiled = _projectManager.ProjectViewModel is
                    {
                        IsCompiled: true
                    };

                // The hash is null if either the view model or its CompileResult is missing, and
                // then it formats as an empty string.
                uint? hash = _projectManager.ProjectViewModel?.CompileResult?.LogicHash;

                // The label is reset on every Update, so a "Compiled" label does not stay once the
                // project is no longer compiled.
                command.Text = Resources.Compile;

                if (isCompiled)
                {
                    // X8 pads to eight uppercase hex digits; for example, a hash of 0x1A2B shows
                    // as 00001A2B under the compiled text.
                    command.Text = $"{Resources.Compiled}.\n{hash:X8}";
                }
            }

            public override async Task Run(Command command)
            {
                // The pattern captures the view model once, so the compile call uses the same
                // instance even if the manager's property changes meanwhile.
                if (_projectManager.ProjectViewModel is { } projectViewModel)
                {
                    try
                    {
                        await projectViewModel.CompileAsync(false);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                }
            }
        }
    }
}
