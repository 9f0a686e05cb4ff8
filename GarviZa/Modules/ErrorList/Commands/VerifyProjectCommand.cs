/*
 * Defines the Project.VerifyProject command with a check-mark icon. Its global handler enables the
 * command while a project view model is open. When run, it asks the error list to revalidate the
 * project and show dialogs for both success and errors.
 */
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Modules.Shell;
using GarviZa.Data.Validation;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.ErrorList.Commands;

public class VerifyProjectCommand : CommandDefinition
{
    public override string Name => "Project.VerifyProject";
    public override string Icon => Icons.CheckMark;

    public class Handler : GlobalCommandHandler<VerifyProjectCommand>
    {
        private readonly IProjectValidator _projectValidator;
        public IShell Shell { get; }
        public IProjectManager ProjectManager { get; }
        
        public IErrorList ErrorList { get; }
        public IDialogManager DialogManager { get; }

        public Handler(IShell shell, IProjectManager projectManager, IProjectValidator projectValidator, IErrorList errorList, IDialogManager dialogManager)
        {
	        _projectValidator = projectValidator;
	        Shell = shell;
	        ProjectManager = projectManager;
	        ErrorList = errorList;
	        DialogManager = dialogManager;
        }

        public override void Update(Command command)
        {
	        // Enabling looks at ProjectViewModel while Run looks at Project, so an enabled command
	        // can still end at once without doing anything.
	        command.Enabled = ProjectManager.ProjectViewModel != null;
        }

        public override Task Run(Command command)
        {
	        if (ProjectManager.Project == null)
		        return Task.CompletedTask;
            
            // Validates the project and shows the result, with a dialog on success and on errors.
            return ErrorList.RefreshErrorItems(showSuccessDialog: true, showErrorDialogs: true);
        }
    }
}
