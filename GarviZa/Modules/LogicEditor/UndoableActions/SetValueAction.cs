/*
 * Undoable assignment to an editable target: it keeps the old and new values and writes one or the
 * other into Target.Value.
 */
using Gemini.Modules.UndoRedo;
using NullGuard;
using Util.Inspection;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.UndoableActions;

public class SetValueAction : IUndoableAction
{
    [DisallowNull]
    public IEditable Target { get; }

    public object? OldValue { get; }

    public object? NewValue { get; }

    /// <summary>
    /// When both values are null the result is false; when only NewValue is null, it depends on
    /// OldValue.Equals(null).
    /// </summary>
    public bool AnyChanges => !NewValue?.Equals(OldValue) ?? OldValue?.Equals(NewValue) == false;

    public SetValueAction([DisallowNull] IEditable editable, object? oldValue, object? newValue)
    {
        Target = editable;
        OldValue = oldValue;
        NewValue = newValue;
    }

    public void Execute()
    {
        Target.Value = NewValue;
    }

    public void Undo()
    {
        Target.Value = OldValue;
    }
}
