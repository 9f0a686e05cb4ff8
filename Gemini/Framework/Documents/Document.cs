/*
 * Base class for documents that gives each instance its own undo/redo history and answers the Undo
 * and Redo commands for it. Update enables a command only when the history has a step to take and
 * CanUndoRedo allows it. Run calls the OnUndoing or OnRedoing hook before stepping the history.
 * Subclasses can veto undo and redo through CanUndoRedo and prepare their state in the hooks.
 */
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Layout;
using Gemini.Modules.UndoRedo;
using Gemini.Modules.UndoRedo.Commands;

namespace Gemini.Framework.Documents
{
    public abstract class Document 
        : LayoutItemBase
        , IDocument
        , ICommandHandler<UndoCommand>
        , ICommandHandler<RedoCommand>
    {
        /// <summary>
        /// Created per document, so undo history is never shared between open documents.
        /// </summary>
        private readonly IUndoRedoManager undoRedoManager = new UndoRedoManager();

        public IUndoRedoManager UndoRedoManager => undoRedoManager;

        public virtual bool IsValid => true;

        public async Task CloseDocumentAsync()
        {
            await TryCloseAsync();
        }

        protected virtual bool CanUndoRedo => true;

        void ICommandHandler<UndoCommand>.Update(Command command)
        {
            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // The non-short-circuit & evaluates both operands; the command stays disabled if
            // either one is false.
            command.Enabled = UndoRedoManager.CanUndo & CanUndoRedo;
        }

        Task ICommandHandler<UndoCommand>.Run(Command command)
        {
            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            if (!UndoRedoManager.CanUndo)
            {
                return Task.CompletedTask;
            }

            OnUndoing();

            // Checked again because an OnUndoing override can change the history, and Undo must
            // not run when nothing is left to undo.
            if (!UndoRedoManager.CanUndo)
            {
                return Task.CompletedTask;
            }

            UndoRedoManager.Undo();

            return Task.CompletedTask;
        }

        protected virtual void OnUndoing()
        {
        }

        void ICommandHandler<RedoCommand>.Update(Command command)
        {
            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            command.Enabled = UndoRedoManager.CanRedo & CanUndoRedo;
        }

        Task ICommandHandler<RedoCommand>.Run(Command command)
        {
            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            if (!UndoRedoManager.CanRedo)
            {
                return Task.CompletedTask;
            }

            OnRedoing();

            // Same recheck as for undo: the OnRedoing hook may have left nothing to redo.
            if (!UndoRedoManager.CanRedo)
            {
                return Task.CompletedTask;
            }

            UndoRedoManager.Redo();

            return Task.CompletedTask;
        }

        protected virtual void OnRedoing()
        {
        }
    }
}
