/*
 * Routed event data for ConnectorItem.ConnectorDraggingEvent, carrying the total offset from the
 * press point, not the per-move delta.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

internal class ConnectorItemDraggingEventArgs : RoutedEventArgs
{
    public Vector DragVector { get; }

    public ConnectorItemDraggingEventArgs(Vector dragVector)
        : base(ConnectorItem.ConnectorDraggingEvent)
    {
        DragVector = dragVector;
    }
}
