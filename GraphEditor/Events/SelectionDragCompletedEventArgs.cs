/*
 * Routed event data for GraphControl.SelectionDragCompletedEvent; it carries no values beyond the
 * routed event.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class SelectionDragCompletedEventArgs : RoutedEventArgs
{
    public SelectionDragCompletedEventArgs()
    {
        RoutedEvent = GraphControl.SelectionDragCompletedEvent;
    }
}
