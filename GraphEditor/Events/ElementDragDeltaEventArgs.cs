/*
 * Routed event data for ElementItem.DragDeltaEvent, storing a drag vector and a delta vector
 * exactly as given.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class ElementDragDeltaEventArgs : RoutedEventArgs
{
    public Vector DragVector { get; }

    public Vector DragDelta { get; }

    public ElementDragDeltaEventArgs(Vector dragVector, Vector dragDelta)
    {
        RoutedEvent = ElementItem.DragDeltaEvent;
        DragVector = dragVector;
        DragDelta = dragDelta;
    }
}
