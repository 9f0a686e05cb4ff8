/*
 * Signals a finished connector drag as ConnectorItem.ConnectorDragCompletedEvent, raised after
 * both completion and cancellation.
 */
using GraphEditor.Controls;
using System.Windows;

namespace GraphEditor.Events;

internal class ConnectorItemDragCompletedEventArgs : RoutedEventArgs
{
    public ConnectorItemDragCompletedEventArgs()
        : base(ConnectorItem.ConnectorDragCompletedEvent)
    {
    }
}
