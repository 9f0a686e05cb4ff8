/*
 * Records a block selection as an undoable action. Execute and Undo are identical: each clears the
 * graph's selection and then selects the stored blocks.
 */
using System.Collections.Generic;
using System.Linq;
using Gemini.Modules.UndoRedo;
using NullGuard;
using GarviZa.Data.Logic;
using GarviZa.Modules.LogicEditor.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.UndoableActions;

public class SelectBlocksAction : IUndoableAction
{
    [DisallowNull] public LogicGraphViewModel Graph { get; }
    [DisallowNull] public IEnumerable<LogicBlock> Blocks { get; }
    /// <summary>
    /// Always false, so this action never reports a change to the graph itself.
    /// </summary>
    public bool AnyChanges => false;

    public SelectBlocksAction([DisallowNull] LogicGraphViewModel graph, [DisallowNull] IEnumerable<LogicBlock> blocks)
    {
        Graph = graph;
        Blocks = blocks.ToList();
    }

    public void Execute()
    {
        Graph.DeselectAllBlocks();

        foreach (var block in Blocks)
        {
            Graph.GetBlock(block).IsSelected = true;
        }
    }

    public void Undo()
    {
        Graph.DeselectAllBlocks();

        foreach (var block in Blocks)
        {
            Graph.GetBlock(block).IsSelected = true;
        }
    }
}
