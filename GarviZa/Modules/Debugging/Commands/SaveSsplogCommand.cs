/*
 * Exports the open project in the older ssplog format through a global debug command. The handler
 * needs an open project and a successful error-list validation before it shows a save dialog. The
 * dialog's starting folder and file name come from the current project view model when it has
 * them. After the user confirms, the project is converted and written through a stream into the
 * chosen file.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using NullGuard;
using GarviZa.Data.ViewModels.Health.Sophy;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.ProjectManager;
using System;
using System.Threading.Tasks;
using System.IO;
using System.Windows;
using Util.c1;

namespace GarviZa.Modules.Debugging.Commands
{
    public class SaveSsplogCommand : CommandDefinition
    {
        public override string Name => "Debug.SaveSsplog";

        public override string Text => "Save ssplog";

        public class Handler : GlobalCommandHandler<SaveSsplogCommand>
        {
            private readonly GarviZa.Modules.ProjectManager.IProjectManager _projectManager;
            private readonly GarviZa.Modules.ErrorList.IErrorList _errorList;
            private readonly Gemini.Framework.Dialogs.IDialogManager _dialogManager;
            private readonly GarviZa.Modules.SettingsEditor.ISettingsManager _settingsManager;

            /// <summary>
            /// As in the other handlers, AllowNull turns off NullGuard's own checks, so the tests
            /// below throw ArgumentNullException in their place.
            /// </summary>
            public Handler(
				[AllowNull] GarviZa.Modules.ProjectManager.IProjectManager projectManager, 
				[AllowNull] GarviZa.Modules.ErrorList.IErrorList errorList,
				[AllowNull] Gemini.Framework.Dialogs.IDialogManager dialogManager, 
				[AllowNull] GarviZa.Modules.SettingsEditor.ISettingsManager settingsManager)
				: base()
            {
				if (projectManager == null) throw new ArgumentNullException(nameof(projectManager));
				if (errorList == null) throw new ArgumentNullException(nameof(errorList));
				if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
				if (settingsManager == null) throw new ArgumentNullException(nameof(settingsManager));
				
				this._projectManager = projectManager;
                this._errorList = errorList;
                this._dialogManager = dialogManager;
                this._settingsManager = settingsManager;
            }

            public async override Task Run([AllowNull] Command command)
            {
				if (command == null) throw new ArgumentNullException(nameof(command));
				
                if (this._projectManager.Project != null)
                {
                    var validateProject = await this._errorList.RefreshErrorItems(saveErrorsList: false, addIBLinkOffset: true);

                    if (validateProject.Success)
                    {
                        // For example, a FilePath of C:\Work\pump.ssplog gives C:\Work. If
                        // ProjectViewModel or its FilePath is null, GetDirectoryName returns null
                        // and the folder from the settings is used instead.
                        string inputDefaultPath =
                            // use current ssplog dir as default path
                            System.IO.Path.GetDirectoryName(_projectManager.ProjectViewModel?.FilePath)

                            // use working dir from settings as default path
                            ?? this._settingsManager.Settings.General.DefaultProjectFolder;

                        // The suggested name is the view model's Name plus .ssplog, for example
                        // pump.ssplog. It falls back to logic.ssplog when there is no view model
                        // or no name.
                        var saveResult = await this._dialogManager.ShowSaveFileDialog(
                            defaultFolderOverride: inputDefaultPath,
                            defaultFileName: (_projectManager.ProjectViewModel?.Name ?? "logic") + ".ssplog",
                            defaultFileExt: "ssplog",
                            filters: new Gemini.Framework.Dialogs.FileDialogFilter("ssplog", "ssplog"));

                        if (saveResult.YesWasClicked)
                        {
                            // Generation runs only after confirmation, so cancelling the dialog
                            // costs no conversion work.
                            var projectModel = this._projectManager.Project.GenerateOldSsplog();

                            // File.Create makes a new file or truncates an existing one at that
                            // path, and the using block closes the file stream when the write call
                            // returns.
                            using (var file = System.IO.File.Create(saveResult.FullPath))
                            {
                                projectModel.Write(new StreamWriter(file));
                            }
                        }
                    }
                }
            }
        }
    }
}
