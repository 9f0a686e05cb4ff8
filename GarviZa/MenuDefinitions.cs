/*
 * Describes the application's main menu bar as data: a static class holds integer sort keys, and
 * each nested class implements IMenuDefinition by reporting a display name from the resource
 * strings, a sort key and a sequence of item groups. Each group lists commands only by type
 * through MenuItemDefinition.Create, so the menu holds no command logic of its own. The nested
 * definitions share no state beyond the constants, and each is built with a parameterless primary
 * constructor.
 */
namespace GarviZa;

using System.Collections.Generic;
using Gemini.Framework.MainMenu;
using Gemini.Modules.Shell.Commands;
using Gemini.Modules.UndoRedo.Commands;
using GarviZa.Modules.AutomaticUpdate.Commands;
using GarviZa.Modules.Communication.Commands;
using GarviZa.Modules.ErrorList.Commands;
using GarviZa.Modules.Help.Commands;
using GarviZa.Modules.InspectorTool.Commands;
using GarviZa.Modules.LogicEditor.Commands;
using GarviZa.Modules.LogicSimulator.Commands;
using GarviZa.Modules.OnlineMode.Commands;
using GarviZa.Modules.PdfPrinter.Commands;
using GarviZa.Modules.ProjectManager.Commands;
using GarviZa.Modules.SettingsEditor.Commands;
using GarviZa.Modules.Toolbox.Commands;

public static class MenuDefinitions
{
    /// <summary>
    /// Sort keys returned through SortOrder by the definitions below. File returns 1, Edit 2,
    /// Project 3, View 5 and Help 6.
    /// </summary>
    public const int FileSortOrder = 1;
    public const int EditSortOrder = 2;
    public const int ProjectSortOrder = 3;
    public const int CommunicationSortOrder = 4;
    public const int ViewSortOrder = 5;
    public const int HelpSortOrder = 6;
    public const int DebugSortOrder = 7;

    /// <summary>
    /// File menu: project creation and loading, saving, closing, settings, then the update check
    /// and exit.
    /// </summary>
    public class File()
        : IMenuDefinition
    {
        /// <summary>
        /// Expression-bodied, so the resource property is read on every access and is not stored
        /// when the definition is constructed.
        /// </summary>
        public string Name => GarviZa.Properties.Resources.Menu_File_Text;

        public int SortOrder => FileSortOrder;

        public IEnumerable<MenuItemGroupDefinition> Items
        {
            // An iterator getter: each enumeration of Items runs this body again from the start
            // and creates fresh group and item definition objects. The yield order here fixes the
            // order of the groups, and the collection initializers fix the order of the items
            // inside each group.
            get
            {
                // Creating and loading a project form the first group. Saving, closing, settings
                // and the update/exit pair each follow as their own group.
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<NewProjectCommand>(),
                        MenuItemDefinition.Create<LoadProjectCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<SaveProjectCommand>(),
                        MenuItemDefinition.Create<SaveProjectAsCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<CloseProjectCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<ShowSettingsDialogCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<CheckForUpdateCommand>(),
                        MenuItemDefinition.Create<ExitCommand>(),
                    };
            }
        }
    }

    /// <summary>
    /// Edit menu built the same way, with undo/redo, clipboard and delete groups.
    /// </summary>
    public class Edit()
        : IMenuDefinition
    {
        public string Name => GarviZa.Properties.Resources.Menu_Edit_Text;

        public int SortOrder => EditSortOrder;

        public IEnumerable<MenuItemGroupDefinition> Items
        {
            get
            {
                // UndoCommand and RedoCommand are imported from Gemini.Modules.UndoRedo.Commands.
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<UndoCommand>(),
                        MenuItemDefinition.Create<RedoCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<CutCommand>(),
                        MenuItemDefinition.Create<CopyCommand>(),
                        MenuItemDefinition.Create<PasteCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<DeleteCommand>(),
                    };
                yield return [];
            }
        }
    }

    /// <summary>
    /// Project menu with three groups: project-wide settings and editors, adding a node, and the
    /// build-and-run commands.
    /// </summary>
    public class Project()
        : IMenuDefinition
    {
        public string Name => GarviZa.Properties.Resources.Menu_Project_Text;

        public int SortOrder => ProjectSortOrder;

        public IEnumerable<MenuItemGroupDefinition> Items
        {
            get
            {
                // Overview document, project settings, ID numbers, passwords and the SimpleCAN
                // configuration, in that order.
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<OpenProjectOverviewDocumentCommand>(),
                        MenuItemDefinition.Create<EditProjectSettingsCommand>(),
                        MenuItemDefinition.Create<EditIDNumbersCommand>(),
                        MenuItemDefinition.Create<ManagePasswordsCommand>(),
                        MenuItemDefinition.Create<EditSimpleCANConfigurationCommand>(),
                    };
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<AddNodeCommand>(),
                    };
                // Compile, simulation, configuration download, online mode and PDF printing are
                // grouped together in this order, after the single add-node group.
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<CompileProjectCommand>(),
                        MenuItemDefinition.Create<StartSimulationCommand>(),
                        MenuItemDefinition.Create<DownloadConfigurationCommand>(),
                        MenuItemDefinition.Create<StartOnlineModeCommand>(),
                        MenuItemDefinition.Create<PrintPdfCommand>(),
                    };
            }
        }
    }

    /// <summary>
    /// Tools menu with one group holding the upgrade and diagnostic-read commands.
    /// </summary>
    public class Tools()
        : IMenuDefinition
    {
        public string Name => GarviZa.Properties.Resources.Menu_Tools_Text;

        /// <summary>
        /// Returns ViewSortOrder rather than a constant of its own, so this menu carries the same
        /// sort key, 5, as View.
        /// </summary>
        public int SortOrder => ViewSortOrder;

        public IEnumerable<MenuItemGroupDefinition> Items
        {
            get
            {
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<UpgradeCommand>(),
                        MenuItemDefinition.Create<ReadDiagnosticCommand>(),
                    };
            }
        }
    }

    /// <summary>
    /// View menu: commands that show the toolbox, inspector and error list windows, followed by
    /// navigation.
    /// </summary>
    public class View()
        : IMenuDefinition
    {
        public string Name => GarviZa.Properties.Resources.Menu_View_Text;

        public int SortOrder => ViewSortOrder;

        public IEnumerable<MenuItemGroupDefinition> Items
        {
            get
            {
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<ShowToolboxCommand>(),
                        MenuItemDefinition.Create<ShowInspectorToolCommand>(),
                        MenuItemDefinition.Create<ShowErrorListCommand>(),
                    };
                // Backward and forward navigation form a second group after the window commands.
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<NavigateBackwardCommand>(),
                        MenuItemDefinition.Create<NavigateForwardCommand>(),
                    };
            }
        }
    }

    /// <summary>
    /// Help menu with a single group of documentation and information commands.
    /// </summary>
    public class Help()
        : IMenuDefinition
    {
        public string Name => GarviZa.Properties.Resources.Menu_Help_Text;

        public int SortOrder => HelpSortOrder;

        public IEnumerable<MenuItemGroupDefinition> Items
        {
            get
            {
                // Release notes, the main manual, the SimpleCAN manual and About, in that order.
                yield return new MenuItemGroupDefinition
                    {
                        MenuItemDefinition.Create<ShowReleaseNotesCommand>(),
                        MenuItemDefinition.Create<OpenManualCommand>(),
                        MenuItemDefinition.Create<OpenSimpleCANManualCommand>(),
                        MenuItemDefinition.Create<ShowAboutCommand>(),
                    };
            }
        }
    }
}
