/*
 * Routed event data raised as GraphControl.ConnectionDraggingEvent, carrying the source connector
 * and a drag vector.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class ConnectionDraggingEventArgs : ConnectionDragEventArgs
{
    public Vector DragVector { get; }

    internal ConnectionDraggingEventArgs(ConnectorItem connectorItem, Vector dragVector)
        : base(GraphControl.ConnectionDraggingEvent, connectorItem)
    {
        DragVector = dragVector;
    }
}
