/*
 * Connection view model for a line being dragged out of a connector: both ends start at that
 * connector's position, and safeness and live logic state come from it.
 */
namespace GarviZa.Modules.LogicEditor.ViewModels
{
    using System;
    using Modules.OnlineMode;

    public class DraggingConnectionViewModel : ConnectionViewModel
    {
        private readonly ConnectorViewModel dragStartConnector;

        #region Construction

        public DraggingConnectionViewModel(ConnectorViewModel draggingFromConnector)
        {
            // Rejects null because the positions, IsSafe and LogicState are all read from this
            // connector.
            this.dragStartConnector = draggingFromConnector ?? throw new ArgumentNullException(nameof(draggingFromConnector));

            // Both ends are equal, so the line has zero length until ToPosition is changed.
            this.FromPosition = this.DragStartConnector.Position;
            this.ToPosition = this.DragStartConnector.Position;

            // Only output and input connectors set IsSafe here; any other subtype leaves it as it
            // was.
            if (this.DragStartConnector is OutputConnectorViewModel outputConnector)
            {
                this.IsSafe = outputConnector.IsSafe;
            }

            if (this.DragStartConnector is InputConnectorViewModel inputConnector)
            {
                this.IsSafe = inputConnector.IsSafe;
            }
        }

        #endregion

        #region Public Properties

        public ConnectorViewModel DragStartConnector
            => this.dragStartConnector;

        /// <inheritdoc />
        public override LogicSignalState LogicState
            => this.DragStartConnector.LogicState;

        #endregion
    }
}
