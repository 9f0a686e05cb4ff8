/*
 * Base for documents that own a private undo/redo stack and answer the Undo and Redo commands
 * against it. Update enables a command only when the stack can step that way and the subclass
 * allows it through CanUndoRedo. Run checks the stack, lets the subclass act first through
 * OnUndoing or OnRedoing, checks again, and only then steps the stack. Both handlers complete
 * synchronously and return a finished task.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Layout;
using JetBrains.Annotations;
using Gemini.Modules.UndoRedo;
using Gemini.Modules.UndoRedo.Commands;
using NullGuard;
using Util.Log;

namespace Gemini.Framework.Documents
{
    public abstract class Document : LayoutItemBase, IDocument, ICommandHandler<UndoCommand>, ICommandHandler<RedoCommand>
    {
        /// <summary>
        /// Created per instance, so each document keeps its own history.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private readonly IUndoRedoManager _undoRedoManager = new UndoRedoManager();

        [NotNull]
        public IUndoRedoManager UndoRedoManager => this._undoRedoManager ?? throw new InvalidOperationException();

        public virtual bool IsValid => true;


        /// <summary>
        /// Closes through the inherited TryCloseAsync and completes when that call does.
        /// </summary>
        public async Task CloseDocumentAsync()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Override to return false to disable both commands whatever the stack holds.
        /// </summary>
        protected virtual bool CanUndoRedo => true;

        void ICommandHandler<UndoCommand>.Update(Command command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            command.Enabled = this.UndoRedoManager.CanUndo && this.CanUndoRedo;
        }

        Task ICommandHandler<UndoCommand>.Run(Command command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));

            Task? retval;
            if (!this.UndoRedoManager.CanUndo)
            {
                retval = Task.CompletedTask;
            }
            else
            {
                this.OnUndoing();
                // Rechecked because the OnUndoing override may change the stack; if nothing is
                // left to undo, the step is skipped.
                if (!this.UndoRedoManager.CanUndo)
                {
                    retval = Task.CompletedTask;
                }
                else
                {
                    this.UndoRedoManager.Undo();
                    retval = Task.CompletedTask;
                }
            }
            return retval ?? throw new InvalidOperationException();
        }


        /// <summary>
        /// Runs before an undo, and only when the stack reported something to undo.
        /// </summary>
        protected virtual void OnUndoing()
        {
        }

        void ICommandHandler<RedoCommand>.Update(Command command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            command.Enabled = this.UndoRedoManager.CanRedo && this.CanUndoRedo;
        }

        Task ICommandHandler<RedoCommand>.Run(Command command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));

            Task? retval;
            if (!this.UndoRedoManager.CanRedo)
            {
                retval = Task.CompletedTask;
            }
            else
            {
                this.OnRedoing();
                // Rechecked because the OnRedoing override may change the stack; if nothing is
                // left to redo, the step is skipped.
                if (!this.UndoRedoManager.CanRedo)
                {
                    retval = Task.CompletedTask;
                }
                else
                {
                    this.UndoRedoManager.Redo();
                    retval = Task.CompletedTask;
                }
            }
            return retval ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Runs before a redo, and only when the stack reported something to redo.
        /// </summary>
        protected virtual void OnRedoing()
        {
        }
    }
}
