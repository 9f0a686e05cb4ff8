/*
 * Defines the Project Overview tool pane, which asks to be docked at the bottom of the shell. Its
 * constructor rejects a null project manager, shell or dialog manager, stores the three services
 * in readonly fields and sets the title shown on the pane.
 */
using System;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Tools;
using Gemini.Modules.Shell;
using GarviZa.Modules.ProjectManager;

namespace GarviZa.Modules.ProjectOverviewTool
{
    public class ProjectOverviewViewModel : Tool, IProjectOverviewTool
    {
        private readonly IProjectManager _projectManager;
        private readonly IShell _shell;
        private readonly IDialogManager _dialogManager;

        /// <summary>
        /// This is only the pane's preferred position.
        /// </summary>
        public override PaneLocation PreferredLocation => PaneLocation.Bottom;

        public ProjectOverviewViewModel(IProjectManager projectManager, IShell shell, IDialogManager dialogManager)
        {
            if (projectManager == null) throw new ArgumentNullException(nameof(projectManager));
            if (shell == null) throw new ArgumentNullException(nameof(shell));
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            _projectManager = projectManager;
            _shell = shell;
            _dialogManager = dialogManager;
            // This is a fixed English string and is not taken from localized resources.
            DisplayName = "Project Overview";
        }
    }
}
