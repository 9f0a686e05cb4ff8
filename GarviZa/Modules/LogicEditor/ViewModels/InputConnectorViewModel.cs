namespace GarviZa.Modules.LogicEditor.ViewModels
{
    using System;
    using Data;
    using Modules.OnlineMode;
    using Data.Logic;

    /// <summary>
    /// An input holds at most one connection; its signal state comes from that connection or, when
    /// unconnected, from its requirements.
    /// </summary>
    public class InputConnectorViewModel : ConnectorViewModel
    {
        #region Private Fields

        private readonly InputConnector underlyingInputConnector;
        private LogicConnectionViewModel connection;

        #endregion

        #region Construction

        public InputConnectorViewModel(LogicBlockViewModel block, InputConnector underlyingInputConnector)
            : base(underlyingInputConnector, block)
        {
            // Checked after the base constructor, which has already subscribed to the model
            // connector, so a null model connector fails there first.
            if (block == null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            if (underlyingInputConnector == null)
            {
                throw new ArgumentNullException(nameof(underlyingInputConnector));
            }

            this.underlyingInputConnector = underlyingInputConnector;
        }

        private void OnConnectionChanged()
        {
            this.RefreshLogicState();
            this.RaiseConnectionsChanged();
        }
        #endregion

        #region Public Properties

        public InputConnector UnderlyingInputConnector => this.underlyingInputConnector;

        public LogicConnectionViewModel Connection
        {
            get => this.connection;
            set
            {
                // Reassigning the same connection raises nothing.
                if (Equals(this.connection, value))
                {
                    return;
                }

                this.connection = value;

                // LogicState depends on Connection, so it is refreshed before ConnectionsChanged
                // listeners run.
                this.NotifyOfPropertyChange(() => this.LogicState);
                this.OnConnectionChanged();
                this.NotifyOfPropertyChange(() => this.Connection);
            }
        }

        public override bool IsSafe
            => this.UnderlyingInputConnector.IsSafe;

        /// <summary>
        /// Priority: connected state, then Zero when online, then required safeness, then required
        /// signal type.
        /// </summary>
        public override LogicSignalState LogicState
        {
            get
            {
                // if this input is connected, return the state of the connected output
                if (this.Connection != null)
                {
                    return this.Connection.LogicState;
                }

                // if logic block is online and this input has no connection,
                // return zero
                if (this.Block.IsOnline && this.Connection == null)
                {
                    return LogicSignalState.Zero;
                }

                // if this input is not connected, return required safeness
                // (required safeness is not null),
                // return value is always Safe or Unsafe
                if (this.UnderlyingInputConnector.RequiredSafeness != null && !this.Block.IsOnline)
                {
                    return this.UnderlyingInputConnector.RequiredSafeness == Safeness.Safe
                        ? LogicSignalState.Safe
                        : LogicSignalState.Unsafe;
                }

                // if this input is not connected, return required signal type
                // return value is always Int, Safe or Unsafe
                if (this.UnderlyingInputConnector.RequiredLogicSignalType == LogicSignalTypes.Any)
                {
                    return this.UnderlyingInputConnector.IsSafe ? LogicSignalState.Safe : LogicSignalState.Unsafe;
                }

                // True when any required type other than Bool is allowed, so mixed or non-Bool
                // requirements show Int; only a pure Bool requirement falls through to safety.
                if ((this.UnderlyingInputConnector.RequiredLogicSignalType & (LogicSignalTypes.Any & ~LogicSignalTypes.Bool)) > 0)
                {
                    return LogicSignalState.Int;
                }

                return this.UnderlyingInputConnector.IsSafe ? LogicSignalState.Safe : LogicSignalState.Unsafe;
            }
        }

        public string SignalName
            => this.UnderlyingInputConnector.SignalName;

        #endregion

        /// <summary>
        /// Lets callers force a redraw when the connected output's state changes without Connection
        /// being replaced.
        /// </summary>
        public void RefreshLogicState()
        {
            this.NotifyOfPropertyChange("LogicState");
        }
    }
}
