/*
 * Keeps undo and redo history as two lists used as stacks, with the top at the end. A newly
 * recorded action clears the redo stack. Undo and Redo move actions between the two stacks.
 */
using System.Collections.Generic;
using System.Linq;

using NullGuard;

namespace Gemini.Modules.UndoRedo
{
    public class UndoRedoManager : IUndoRedoManager
    {
        private readonly List<IUndoableAction> _redoStack = new List<IUndoableAction>();
        private readonly List<IUndoableAction> _undoStack = new List<IUndoableAction>();

        [AllowNull] public IEnumerable<IUndoableAction> UndoStack => _undoStack.AsReadOnly();

        [AllowNull] public IEnumerable<IUndoableAction> RedoStack => _redoStack.AsReadOnly();

        public bool CanUndo => _undoStack.Any();
        public bool CanRedo => _redoStack.Any();

        /// <summary>
        /// Actions without changes are neither run nor recorded.
        /// </summary>
        public void ExecuteAction([AllowNull] IUndoableAction action)
        {
			if (action == null)
				throw new System.ArgumentNullException(nameof(action));

			if (!action.AnyChanges)
				return;
			
			action.Execute();
            
            Push(_undoStack, action);
            _redoStack.Clear();

            InvalidateRequery();
        }

        /// <summary>
        /// Records an action that has already been applied, without executing it again.
        /// </summary>
        public void AddExecutedAction([AllowNull] IUndoableAction action)
        {
			if (action == null)
				throw new System.ArgumentNullException(nameof(action));

			if (!action.AnyChanges)
				return;

			Push(_undoStack, action);
            _redoStack.Clear();

            InvalidateRequery();
        }

        private void InvalidateRequery()
        {
        }

        /// <summary>
        /// Keeps going until it moves an action that still reports changes after its Undo. Example:
        /// undo stack A, B where B reports none; both are undone and both end up on the redo stack.
        /// </summary>
        public void Undo()
        {
            while (CanUndo)
            {
	            var action = Pop(_undoStack);
	            action.Undo();
	            
	            Push(_redoStack, action);
	            
	            if (action.AnyChanges)
		            break;
            }
        }

        public void Redo()
        {
            while (CanRedo)
            {
	            var action = Pop(_redoStack);
	            action.Execute();
	            
	            Push(_undoStack, action);

	            if (action.AnyChanges)
		            break;
            }
        }
        
        private static void Push(List<IUndoableAction> stack, IUndoableAction action)
        {
            stack.Add(action);
        }

        /// <summary>
        /// The caller must make sure the stack is not empty; Undo and Redo check this through
        /// CanUndo and CanRedo.
        /// </summary>
        private static IUndoableAction Pop(List<IUndoableAction> stack)
        {
            var result = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            return result;
        }
    }
}
