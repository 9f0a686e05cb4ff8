/*
 * Exports the open project as an ssplog2 file through a global debug command. The handler does
 * nothing without an open project. Otherwise it validates the project through the error list and
 * asks for a target path in a save dialog. It writes the generated document as YAML text only if
 * validation succeeded and the user confirmed. Its four services are injected once in the
 * constructor and only read after that.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using NullGuard;
using GarviZa.Data.ViewModels.Health.Sophy;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.ProjectManager;
using System;
using System.Threading.Tasks;
using System.Windows;
using Util.Serialization.Yaml;

namespace GarviZa.Modules.Debugging.Commands
{
    public class SaveSsplog2Command : CommandDefinition
    {
        public override string Name => "Debug.SaveSsplog2";

        public override string Text => "Save ssplog2";

        public class Handler : GlobalCommandHandler<SaveSsplog2Command>
        {
            private readonly GarviZa.Modules.ProjectManager.IProjectManager _projectManager;
            private readonly GarviZa.Modules.ErrorList.IErrorList _errorList;
            private readonly Gemini.Framework.Dialogs.IDialogManager _dialogManager;
            private readonly GarviZa.Modules.SettingsEditor.ISettingsManager _settingsManager;

            /// <summary>
            /// Each service is marked AllowNull, so NullGuard adds no check of its own. The
            /// explicit tests below reject null with an ArgumentNullException that names the
            /// parameter.
            /// </summary>
            public Handler(
				[AllowNull] GarviZa.Modules.ProjectManager.IProjectManager projectManager, 
				[AllowNull] GarviZa.Modules.ErrorList.IErrorList errorList,
				[AllowNull] Gemini.Framework.Dialogs.IDialogManager dialogManager, 
				[AllowNull] GarviZa.Modules.SettingsEditor.ISettingsManager settingsManager) : base()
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
					// Validation runs before the dialog, so a project that fails it never prompts
					// for a path and nothing is written.
					var validateProject = await this._errorList.RefreshErrorItems(saveErrorsList: false, addIBLinkOffset: true);

					if (validateProject.Success)
					{
						// Unlike the ssplog export, the starting folder here always comes from the
						// settings and the suggested name is always logic.ssplog2.
						var saveResult = await this._dialogManager.ShowSaveFileDialog(defaultFolderOverride: this._settingsManager.Settings.General.DefaultProjectFolder, defaultFileName: "logic.ssplog2", defaultFileExt: "ssplog2", filters: new Gemini.Framework.Dialogs.FileDialogFilter("ssplog2", "ssplog2"));
						
						if (saveResult.YesWasClicked)
						{
							Util.c2.Ssplog2Yaml_Doc doc = this._projectManager.Project.GenerateSsplog();
							// WriteAllTextAsync creates the file, or overwrites an existing one,
							// with the whole serialized text.
							await System.IO.File.WriteAllTextAsync(saveResult.FullPath, YamlHelpers.Serializer.Serialize(doc));
						}
					}
                }
            }
        }
    }
}
