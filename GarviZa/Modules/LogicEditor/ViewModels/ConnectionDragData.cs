using System;
using NullGuard;
using GarviZa.Data.Logic;
using DisallowNull = System.Diagnostics.CodeAnalysis.DisallowNullAttribute;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    /// <summary>
    /// View model of dragging connections in the graph.
    /// </summary>
    public class ConnectionDragData
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards; the property getter below throws
        /// only if that rule is broken.
        /// </summary>
        private readonly ConnectorViewModel _sourceConnector;

        private readonly DraggingConnectionViewModel _draggingConnection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionDragData"/> class.
        /// </summary>
        /// <param name="sourceConnector">
        /// Source connector from which the connection is dragged.
        /// </param>
        /// <param name="draggingConnection">
        /// Connection that is being dragged.
        /// </param>
        public ConnectionDragData([DisallowNull] ConnectorViewModel sourceConnector, [DisallowNull] DraggingConnectionViewModel draggingConnection)
        {
            // Explicit null checks run before any field is assigned, so a failed construction
            // leaves no half-built drag state.
            if (sourceConnector == null)
                throw new ArgumentNullException(nameof(sourceConnector), "[NullGuard] sourceConnector is null.");

            if (draggingConnection == null)
                throw new ArgumentNullException(nameof(draggingConnection), "[NullGuard] draggingConnection is null.");

            _sourceConnector = sourceConnector;
            _draggingConnection = draggingConnection;

            // Copies the source connector's safeness so the dragged line is coloured like the
            // connection it will become. This reads through the properties, so both fields must
            // already be assigned.
            DraggingConnection.IsSafe = SourceConnector.IsSafe;
        }

        /// <summary>
        /// Gets source connector from which the connection is dragged.
        /// </summary>
        [AllowNull]
        public ConnectorViewModel SourceConnector =>
            _sourceConnector ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(ConnectorViewModel)} {nameof(SourceConnector)}()' is null.");

        /// <summary>
        /// Gets connection that is being dragged.
        /// </summary>
        [AllowNull]
        public DraggingConnectionViewModel DraggingConnection =>
            _draggingConnection ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(DraggingConnectionViewModel)} {nameof(DraggingConnection)}()' is null.");

        /// <summary>
        /// Gets or sets connection to be removed after current operation if the connection was lifted from/to existing connected connection or null if no connection was lifted.
        /// </summary>
        [AllowNull]
        public LogicConnection LiftedConnection { get; set; }

        /// <summary>
        /// Gets a value indicating whether this connection depart from output connector.
        /// </summary>
        [AllowNull]
        public bool IsFromOutput => SourceConnector is OutputConnectorViewModel;

        /// <summary>
        /// Gets a value indicating whether this connection depart from input connector.
        /// </summary>
        [AllowNull]
        public bool IsFromInput => SourceConnector is InputConnectorViewModel;
    }
}
