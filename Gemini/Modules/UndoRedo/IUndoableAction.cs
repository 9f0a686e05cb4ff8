/*
 * An action that can be executed and reversed, and reports whether it changed anything.
 */
namespace Gemini.Modules.UndoRedo;

public interface IUndoableAction
{
    void Execute();
    void Undo();

    bool AnyChanges { get; }
}
