/*
 * Combines several undoable actions into one, executing them in order and undoing them in reverse
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NullGuard;

namespace Gemini.Modules.UndoRedo
{
    public class BatchUndoableAction : IUndoableAction
    {
        public bool AnyChanges => _actions.Any(action => action.AnyChanges);
        private readonly List<IUndoableAction> _actions;

        /// <summary>
        /// The first action is put ahead of the rest, then every action reporting no changes is
        /// dropped. If all of them are dropped, AnyChanges is false.
        /// </summary>
        public BatchUndoableAction([AllowNull] IUndoableAction action1, [AllowNull] params IUndoableAction[] actions)
        {
            if (action1 == null) throw new ArgumentNullException(nameof(action1));
            if (actions == null) throw new ArgumentNullException(nameof(actions));

            _actions = actions.ToList();
            _actions.Insert(0, action1);
            _actions.RemoveAll(a => !a.AnyChanges);
        }

        /// <summary>
        /// Unlike the other constructor, this one keeps every action, including actions without
        /// changes.
        /// </summary>
        public BatchUndoableAction([AllowNull] IEnumerable<IUndoableAction> actions)
        {
            if (actions == null) throw new ArgumentNullException(nameof(actions));
            _actions = actions.ToList();
        }

        [return:AllowNull]
        public override string ToString() => "BatchUndoableAction => \n" + string.Join("\n  ", _actions.Select(a => a.ToString()));

        public void Execute()
        {
            foreach (var action in _actions)
                action.Execute();
        }
        
        public void Undo()
        {
            // Actions A, B, C are undone as C, B, A, so each one is undone after the actions that
            // followed it.
            foreach (var action in _actions.AsEnumerable().Reverse())
                action.Undo();
        }
    }
}
