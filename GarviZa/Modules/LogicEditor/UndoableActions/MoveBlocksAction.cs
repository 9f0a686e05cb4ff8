/*
 * Undoable move of logic blocks. The constructor keeps only blocks whose position actually
 * changed, and Execute and Undo write the new or old coordinates back onto each block's X and Y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gemini.Modules.UndoRedo;
using NullGuard;
using GarviZa.Data.Logic;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.UndoableActions;

public class MoveBlocksAction : IUndoableAction
{
    [DisallowNull]
    public Dictionary<LogicBlock, Point> OldPositions { get; }

    [DisallowNull]
    public Dictionary<LogicBlock, Point> NewPositions { get; }

    /// <summary>
    /// Because the constructor drops unchanged blocks, this is true exactly when at least one block
    /// moved, and false when nothing was stored.
    /// </summary>
    public bool AnyChanges => NewPositions.Any(kv => !OldPositions[kv.Key].Equals(kv.Value));

    public MoveBlocksAction([DisallowNull] Dictionary<LogicBlock, Point> oldPositions, [DisallowNull] Dictionary<LogicBlock, Point> newPositions)
    {
        OldPositions = new Dictionary<LogicBlock, Point>();
        NewPositions = new Dictionary<LogicBlock, Point>();

        foreach (var (block, oldPosition) in oldPositions)
        {
            // Every block in oldPositions must also be a key in newPositions, or this indexer
            // throws KeyNotFoundException.
            var newPosition = newPositions[block];

            if (newPosition == oldPosition)
            {
                continue;
            }
                
            OldPositions[block] = oldPosition;
            NewPositions[block] = newPosition;
        }
    }

    public void Execute()
    {
        Move(NewPositions);
    }

    public void Undo()
    {
        Move(OldPositions);
    }

    private void Move([DisallowNull] Dictionary<LogicBlock, Point> positions)
    {
        foreach (var (block, position) in positions)
        {
            block.X = position.X;
            block.Y = position.Y;
        }
    }
}
