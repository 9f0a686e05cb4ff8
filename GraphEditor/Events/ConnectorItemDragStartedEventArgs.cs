/*
 * Routed event data raised as ConnectorItem.ConnectorDragStartedEvent when a connector's drag
 * begins; carries a settable Cancel flag.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

internal class ConnectorItemDragStartedEventArgs : RoutedEventArgs
{
    public bool Cancel { get; set; }

    internal ConnectorItemDragStartedEventArgs()
        : base(ConnectorItem.ConnectorDragStartedEvent)
    {
    }
}
