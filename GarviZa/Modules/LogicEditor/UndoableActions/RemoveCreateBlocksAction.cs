/*
 * Undoable replacement of one set of graph blocks by another: Execute removes the old blocks and
 * adds the new ones, and Undo does the reverse. Both inputs are copied into lists at construction,
 * and MemorySource blocks are moved to the front so they are handled before the other blocks.
 * Change notifications are paused for the whole batch and raised once afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Gemini.Modules.UndoRedo;
using NullGuard;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.UndoableActions;

public class RemoveCreateBlocksAction : IUndoableAction
{
    private readonly LogicGraph _graph;
    private readonly List<LogicBlock> _oldBlocks;
    private readonly List<LogicBlock> _newBlocks;

    public LogicGraphViewModel LogicGraph { get; set; }
    /// <summary>
    /// Either list having items counts as a change, even if both lists hold the same blocks.
    /// </summary>
    public bool AnyChanges => _oldBlocks.Any() || _newBlocks.Any();

    public RemoveCreateBlocksAction([DisallowNull] LogicGraph graph, [DisallowNull] IEnumerable<LogicBlock> oldBlocks, [DisallowNull] IEnumerable<LogicBlock> newBlocks)
    {
        _graph = graph;

        _oldBlocks = oldBlocks.ToList();
        _newBlocks = newBlocks.ToList();

        MoveMemorySourcesToStart(_oldBlocks);
        MoveMemorySourcesToStart(_newBlocks);
    }

    /// <summary>
    /// Move MemorySources to the start of the list,
    /// needed because of the create/delete order of operations. We need
    /// to create first, before any undo, else we could be undoing prior to
    /// "undoing" the creation of the very same block
    /// </summary>
    private void MoveMemorySourcesToStart(List<LogicBlock> blocks)
    {
        foreach (var memorySource in blocks.OfType<MemorySource>().ToList())
        {
            blocks.Remove(memorySource);
            // Each MemorySource is inserted at index 0 in turn, so their relative order is
            // reversed: [A, M1, B, M2] becomes [M2, M1, A, B].
            blocks.Insert(0, memorySource);
        }
    }

    public void Execute()
    {
        LogicGraph?.DeselectAllBlocks();
        AddRemove(_oldBlocks, _newBlocks);
    }

    public void Undo()
    {
        LogicGraph?.DeselectAllBlocks();
        AddRemove(_newBlocks, _oldBlocks);
    }

    private void AddRemove(
        [DisallowNull] IEnumerable<LogicBlock> blocksToRemove, 
        [DisallowNull] IEnumerable<LogicBlock> blocksToAdd)
    {
        // Paused so the per-block calls below do not each report a change; the single
        // RaiseLogicChanged at the end covers the batch.
        _graph.IsNotifyingLogicChanged = false;

        foreach (var block in blocksToRemove)
        {
            _graph.RemoveBlock(block);
        }

        foreach (var block in blocksToAdd)
        {
            _graph.AddBlock(block);
        }

        _graph.IsNotifyingLogicChanged = true;
        _graph.RaiseLogicChanged();
    }
}
