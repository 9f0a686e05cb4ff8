using GraphEditor.Controls;

namespace GraphEditor.Events;

/// <summary>
/// Routed data for GraphControl.ConnectionDragStartedEvent. Only this assembly can create it.
/// </summary>
public class ConnectionDragStartedEventArgs : ConnectionDragEventArgs
{
    internal ConnectionDragStartedEventArgs(ConnectorItem sourceConnectorItem)
        : base(GraphControl.ConnectionDragStartedEvent, sourceConnectorItem)
    {
    }
}
