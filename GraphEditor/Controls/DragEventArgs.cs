/*
 * Immutable snapshot of a drag, built by DragLogic: CurrentDragPosition is derived, so origin (10,
 * 10) and vector (5, -3) give (15, 7). The modifier properties each test one flag of ModifierKeys.
 */
using System.Windows;
using System.Windows.Input;

namespace GraphEditor.Controls;

public class DragEventArgs : EventArgs
{
    public Point DragOrigin { get; }

    public Point CurrentDragPosition => DragOrigin + DragVector;

    public Vector DragVector { get; }

    public Vector DragDelta { get; }

    public ModifierKeys ModifierKeys { get; }

    public bool ControlIsPressed => (ModifierKeys & ModifierKeys.Control) > 0;

    public bool ShiftIsPressed => (ModifierKeys & ModifierKeys.Shift) > 0;

    public bool AltIsPressed => (ModifierKeys & ModifierKeys.Alt) > 0;

    public DragEventArgs(Point dragOrigin, Vector dragVector, Vector dragDelta, ModifierKeys modifierKeys)
    {
        DragOrigin = dragOrigin;
        DragVector = dragVector;
        DragDelta = dragDelta;
        ModifierKeys = modifierKeys;
    }

    /// <summary>
    /// Used for started and completed notifications; DragDelta keeps the zero vector.
    /// </summary>
    public DragEventArgs(Point dragOrigin, Vector dragVector, ModifierKeys modifierKeys)
    {
        DragOrigin = dragOrigin;
        DragVector = dragVector;
        ModifierKeys = modifierKeys;
    }
}
