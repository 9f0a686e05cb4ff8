/*
 * Clears every stored password after the user confirms. With no project open, it asks for a
 * project file, loads it, empties the serialized password list and saves the file back. With a
 * project open, it clears the passwords of the in-memory project and marks the view model as
 * unprotected. That branch does not write anything to disk.
 */
namespace GarviZa.Modules.ProjectManager.Commands
{
    using System;
    using System.Threading.Tasks;
    using Gemini.Framework.Commands;
    using GarviZa.Data.Serialization;

    public class ClearPasswordsCommand : CommandDefinition
    {
        public override string Name => "Debug.ClearPasswords";

        public class Handler : GlobalCommandHandler<ClearPasswordsCommand>
        {
            private readonly IProjectManager _projectManager;
            private readonly Gemini.Framework.Dialogs.IDialogManager _dialogManager;
            private readonly IProjectConverter _projectConverter;

            public Handler(IProjectManager projectManager, Gemini.Framework.Dialogs.IDialogManager dialogManager, IProjectConverter projectConverter)
            {
                _projectManager = projectManager;
                _dialogManager = dialogManager;
                _projectConverter = projectConverter;
            }

            public override async Task Run(Command command)
            {
                // Only a true result from the confirmation box continues; any other answer ends
                // the command with nothing changed.
                if (await _dialogManager.ShowMessageBoxAsync("Are you sure?", waitForResult: true))
                {
                    var projectViewModel = _projectManager.ProjectViewModel;

                    if (projectViewModel == null)
                    {
                        var fileDialogResult = await _dialogManager.ShowLoadProjectDialog();

                        var projectFile = new GarviZa.Data.Serialization.ProjectFile(fileDialogResult.FullPath);
                        // Load must run before ProjectDto is touched, and Save afterwards is what
                        // puts the emptied list on disk.
                        projectFile.Load();
                        projectFile.ProjectDto.PasswordContainer.Passwords.Clear();
                        projectFile.Save();
                    }
                    else
                    {
                        projectViewModel.Project.PasswordContainer.ClearAllPasswords();
                        // Keeps the view model's protection flag consistent with the container,
                        // which now holds no passwords.
                        projectViewModel.PasswordProtected = false;
                    }
                }
            }
        }
    }
}
