/*
 * Base routed event data for connection drags: subclasses pick the routed event and pass the
 * connector the drag began on, exposed as SourceConnector.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

public class ConnectionDragEventArgs : RoutedEventArgs
{
    private readonly ConnectorItem? _sourceConnector;

    public ConnectorItem SourceConnector => _sourceConnector ?? throw new InvalidOperationException();

    protected ConnectionDragEventArgs(RoutedEvent routedEvent, ConnectorItem sourceConnectorItem)
        : base(routedEvent)
    {
        _sourceConnector = sourceConnectorItem;
    }
}
