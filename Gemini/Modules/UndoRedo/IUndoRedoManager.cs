/*
 * Exposes undo and redo action stacks, runs actions or registers ones already executed, and offers
 * Undo and Redo with availability flags.
 */
using System.Collections.Generic;

namespace Gemini.Modules.UndoRedo;

public interface IUndoRedoManager
{
    IEnumerable<IUndoableAction> UndoStack { get; }
    IEnumerable<IUndoableAction> RedoStack { get; }

    void ExecuteAction(IUndoableAction action);
    void AddExecutedAction(IUndoableAction action);

    bool CanUndo { get; }
    bool CanRedo { get; }

    void Undo();
    void Redo();
}
