namespace GraphEditor.Events;

public delegate void ElementDragStartedEventHandler(object sender, ElementDragStartedEventArgs e);

public delegate void ElementDragDeltaEventHandler(object sender, ElementDragDeltaEventArgs e);

public delegate void ElementDragCompletedEventHandler(object sender, ElementDragCompletedEventArgs e);

public delegate void ConnectionDragStartedEventHandler(object sender, ConnectionDragStartedEventArgs e);

public delegate void ConnectionDraggingEventHandler(object sender, ConnectionDraggingEventArgs e);

public delegate void ConnectionDragCompletedEventHandler(object sender, ConnectionDragCompletedEventArgs e);

public delegate void SelectionDragStartedEventHandler(object sender, SelectionDragStartedEventArgs e);

public delegate void SelectionDraggingEventHandler(object sender, SelectionDraggingEventArgs e);

public delegate void SelectionDragCompletedHandler(object sender, SelectionDragCompletedEventArgs e);

internal delegate void ConnectorItemDragStartedEventHandler(object sender, ConnectorItemDragStartedEventArgs e);

internal delegate void ConnectorItemDraggingEventHandler(object sender, ConnectorItemDraggingEventArgs e);

internal delegate void ConnectorItemDragCompletedEventHandler(object sender, ConnectorItemDragCompletedEventArgs e);
