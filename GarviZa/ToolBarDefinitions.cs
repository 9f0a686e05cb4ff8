/*
 * Declares the application's five toolbars as nested classes. Each one gives a sort order, a name
 * taken from its class name and a list of command items produced by an iterator. The constants
 * place File, UndoRedo, Edit and Project at orders 1 to 4, and Communication computes its order
 * from ProjectSortOrder instead of having a constant of its own.
 */
using Gemini.Framework.ToolBars;
using Gemini.Modules.UndoRedo.Commands;
using GarviZa.Modules.Communication.Commands;
using GarviZa.Modules.LogicEditor.Commands;
using GarviZa.Modules.LogicSimulator.Commands;
using GarviZa.Modules.OnlineMode.Commands;
using GarviZa.Modules.ProjectManager.Commands;
using System.Collections.Generic;

namespace GarviZa;

public static class ToolBarDefinitions
{
    /// <summary>
    /// These constants are the only ordering inputs here, so changing one moves that toolbar
    /// relative to the others.
    /// </summary>
    public const int FileSortOrder = 1;
    public const int UndoRedoSortOrder = 2;
    public const int EditSortOrder = 3;
    public const int ProjectSortOrder = 4;

    [ToolBarDefinition]
    public class File : IToolBarDefinition
    {
        public int SortOrder => FileSortOrder;
        /// <summary>
        /// Using nameof ties the toolbar's name to the class name, so renaming the class also
        /// renames the toolbar.
        /// </summary>
        public string Name => nameof(File);

        /// <summary>
        /// Because the getter is an iterator, it calls Create again every time the sequence is
        /// enumerated, and it yields the items in the order they are written.
        /// </summary>
        public IEnumerable<ToolBarItemDefinition> Items
        {
            get
            {
                yield return ToolBarItemDefinition.Create<NewProjectCommand>();
                yield return ToolBarItemDefinition.Create<LoadProjectCommand>();
                yield return ToolBarItemDefinition.Create<SaveProjectCommand>();
            }
        }
    }

    [ToolBarDefinition]
    public class UndoRedo : IToolBarDefinition
    {
        public int SortOrder => UndoRedoSortOrder;
        public string Name => nameof(UndoRedo);

        public IEnumerable<ToolBarItemDefinition> Items
        {
            get
            {
                // The undo and redo commands come from Gemini's UndoRedo module, while the other
                // toolbars use commands from GarviZa's own modules.
                yield return ToolBarItemDefinition.Create<UndoCommand>();
                yield return ToolBarItemDefinition.Create<RedoCommand>();
            }
        }
    }

    [ToolBarDefinition]
    public class Edit : IToolBarDefinition
    {
        public int SortOrder => EditSortOrder;
        public string Name => nameof(Edit);

        public IEnumerable<ToolBarItemDefinition> Items
        {
            get
            {
                yield return ToolBarItemDefinition.Create<CutCommand>();
                yield return ToolBarItemDefinition.Create<CopyCommand>();
                yield return ToolBarItemDefinition.Create<PasteCommand>();
                yield return ToolBarItemDefinition.Create<DeleteCommand>();
            }
        }
    }

    [ToolBarDefinition]
    public class Project : IToolBarDefinition
    {
        public int SortOrder => ProjectSortOrder;
        public string Name => nameof(Project);

        public IEnumerable<ToolBarItemDefinition> Items
        {
            get
            {
                // The Project toolbar mixes commands from the project manager, logic editor and
                // logic simulator modules, in the order listed.
                yield return ToolBarItemDefinition.Create<OpenProjectOverviewDocumentCommand>();
                yield return ToolBarItemDefinition.Create<EditProjectSettingsCommand>();
				yield return ToolBarItemDefinition.Create<AddNodeCommand>();
				yield return ToolBarItemDefinition.Create<CompileProjectCommand>();
                yield return ToolBarItemDefinition.Create<StartSimulationCommand>();
            }
        }
    }

    [ToolBarDefinition]
    public class Communication : IToolBarDefinition
    {
        /// <summary>
        /// Because this value is derived from ProjectSortOrder, moving Project also moves
        /// Communication, which keeps it right after Project; with ProjectSortOrder at 4 it comes
        /// out as 5.
        /// </summary>
        public int SortOrder => ProjectSortOrder + 1;
        public string Name => nameof(Communication);

        public IEnumerable<ToolBarItemDefinition> Items
        {
            get
            {
                // Downloading the configuration is listed before starting online mode.
                yield return ToolBarItemDefinition.Create<DownloadConfigurationCommand>();
                yield return ToolBarItemDefinition.Create<StartOnlineModeCommand>();
            }
        }
    }
}
