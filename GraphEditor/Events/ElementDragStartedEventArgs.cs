/*
 * Routed event data for ElementItem.DragStartedEvent, recording the point where the element drag
 * began.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class ElementDragStartedEventArgs : RoutedEventArgs
{
    public Point DragOrigin { get; }

    public ElementDragStartedEventArgs(Point dragOrigin)
    {
        DragOrigin = dragOrigin;
        RoutedEvent = ElementItem.DragStartedEvent;
    }
}
