/*
 * Marks a finished connection drag, raised as GraphControl.ConnectionDragCompletedEvent with the
 * source connector.
 */
using GraphEditor.Controls;

namespace GraphEditor.Events;

public class ConnectionDragCompletedEventArgs : ConnectionDragEventArgs
{
    internal ConnectionDragCompletedEventArgs(ConnectorItem sourceConnectorItem)
        : base(GraphControl.ConnectionDragCompletedEvent, sourceConnectorItem)
    {
    }
}
