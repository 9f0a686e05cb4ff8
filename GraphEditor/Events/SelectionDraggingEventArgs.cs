/*
 * Routed event data for GraphControl.SelectionDraggingEvent, carrying the current selection
 * rectangle as a Rect.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class SelectionDraggingEventArgs : RoutedEventArgs
{
    public Rect DragRect { get; }

    public SelectionDraggingEventArgs(Rect dragRect)
    {
        DragRect = dragRect;
        RoutedEvent = GraphControl.SelectionDraggingEvent;
    }
}
