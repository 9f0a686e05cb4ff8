/*
 * Routed event data for ElementItem.DragCompletedEvent, carrying the move vector given at
 * construction; the routed event is set in the constructor body.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class ElementDragCompletedEventArgs : RoutedEventArgs
{
    public Vector MoveDeltaVector { get; }

    public ElementDragCompletedEventArgs(Vector moveDeltaVector)
    {
        MoveDeltaVector = moveDeltaVector;
        RoutedEvent = ElementItem.DragCompletedEvent;
    }
}
