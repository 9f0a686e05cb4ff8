/*
 * Routed event data for GraphControl.SelectionDragStartedEvent, carrying the point where the
 * selection drag started.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class SelectionDragStartedEventArgs : RoutedEventArgs
{
    public Point DragStartPoint { get; }

    public SelectionDragStartedEventArgs(Point dragStartPoint)
    {
        RoutedEvent = GraphControl.SelectionDragStartedEvent;
        DragStartPoint = dragStartPoint;
    }
}
