/*
 * Debug command that opens the exception report viewer dialog. Its handler gets the dialog and
 * project managers through constructor injection instead of resolving them from the IoC container
 * at run time.
 */
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.Debugging.ExceptionReportViewer;
using GarviZa.Modules.ProjectManager;
using CM = Caliburn.Micro;

namespace GarviZa.Modules.Debugging.Commands
{
    public class ViewCrashReportCommand: CommandDefinition
    {
        public override string Name => "Debug.ViewCrashReport";

        public class Handler: GlobalCommandHandler<ViewCrashReportCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly IProjectManager _projectManager;

            public Handler(IDialogManager dialogManager, IProjectManager projectManager)
            {
                _dialogManager = dialogManager;
                _projectManager = projectManager;
            }

            /// <summary>
            /// Each run creates a new viewer and hands it the same dialog manager, which both
            /// displays it and is passed in for its own use.
            /// </summary>
            public override Task Run(Command command) =>
                _dialogManager.ShowDialogAsync(new ExceptionReportViewerDialog(_dialogManager));
        }
    }
}
