/*
 * View model of an output connector on a logic block. It tracks the connections leaving the
 * connector and derives display state from the model connector's safeness and signal type and, in
 * online mode, from a live signal sample. SetOnlineModeState feeds in a new sample. LogicState and
 * OnlineStatusText are then recomputed, and each attached connection and its target connector
 * refresh. Changes to IsSafe trigger the same refresh through a handler on the view model's own
 * PropertyChanged. Added connections take the connector's safeness and whether its signal type has
 * the Bool flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NullGuard;
using GarviZa.Data.Logic;
using GarviZa.Modules.OnlineMode;
using ELROLIA.Common.Protos.C3;
using DisallowNull = System.Diagnostics.CodeAnalysis.DisallowNullAttribute;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    /// <summary>
    /// View model of view that represents output connectors on <see cref="LogicBlockViewModel"/> instances.
    /// </summary>
    public sealed class OutputConnectorViewModel : ConnectorViewModel
    {
        #region Private members

        private readonly OutputConnector _underlyingOutputConnector;

        /// <summary>
        /// Null while offline, in which case LogicState and OnlineStatusText fall back to the
        /// connector's static safeness.
        /// </summary>
        private OnlineSignalStateV2? _onlineModeState;

        private readonly List<LogicConnectionViewModel> _connections;

        private VariableDef _c3VariableDef;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the underlying output connector.
        /// </summary>
        [AllowNull]
        public OutputConnector UnderlyingOutputConnector =>
            _underlyingOutputConnector ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(OutputConnector)} {nameof(UnderlyingOutputConnector)}()' is null.");

        [AllowNull]
        public override bool IsSafe =>
            UnderlyingOutputConnector.Safeness == Safeness.Safe;

        public OnlineSignalStateV2? OnlineModeState
        {
            get => _onlineModeState;
            private set
            {
                // An equal sample raises nothing; otherwise both derived properties are notified
                // along with the state itself.
                if (Nullable.Equals(_onlineModeState, value))
                {
                    return;
                }
                _onlineModeState = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineStatusText)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LogicState)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineModeState)));
            }
        }

        /// <summary>
        /// Offline shows safe or nonsafe. Online, a null value shows unknown with no age and a
        /// timed-out sample shows timeout. Otherwise Bool values print as 1 or 0 and other values
        /// in their string form. Age is clamped to 0 to 99 seconds with one decimal, so an age of
        /// 150 s appends (99.0s) and 2.34 s appends (2.3s).
        /// </summary>
        public string OnlineStatusText
        {
            get
            {
                if (OnlineModeState == null)
                {
                    return IsSafe ? "safe" : "nonsafe";
                }

                var state = OnlineModeState.Value;
                string age = "";
                if (state.Age.HasValue)
                {
                    var sec = Math.Clamp(state.Age.Value.TotalSeconds, 0, 99);
                    age = $" ({sec:f1}s)";
                }

                if (state.Value == null)
                    return "unknown";

                if (state.IsTimedOut)
                    return "timeout" + age;

                switch (state.Type)
                {
                    case VariableDef.Types.DataType.Bool:
                        bool boolValue = (bool)state.Value;
                        return $"{(boolValue ? 1 : 0)}" + age;
                    default:
                        return $"{state.Value}" + age;
                }
            }
        }

        /// <summary>
        /// Notifies OnlineStatusText and refreshes connections even when the setter saw an equal
        /// sample and returned early.
        /// </summary>
        public void SetOnlineModeState(OnlineSignalStateV2? state)
        {
            OnlineModeState = state;
            RefreshConnectionColors();
            NotifyOfPropertyChange(nameof(OnlineStatusText));
        }

        [AllowNull]
        public override LogicSignalState LogicState
        {
            get
            {
                // Any signal-type flag other than Bool forces Int whatever the online state. A
                // type with only the Bool flag goes on to the safeness and online checks.
                if ((UnderlyingOutputConnector.SignalType & ~LogicSignalTypes.Bool) > 0)
                {
                    return LogicSignalState.Int;
                }

                if (OnlineModeState == null)
                {
                    return IsSafe ? LogicSignalState.Safe : LogicSignalState.Unsafe;
                }

                var state = OnlineModeState.Value;
                // Online, a sample with no value or one that timed out shows as Unknown. Otherwise
                // NoType maps to Undefined, Bool true to Safe, Bool false to Unsafe, and any other
                // data type to Int.
                if (!state.HasValue || state.IsTimedOut)
                {
                    return LogicSignalState.Unknown;
                }

                return state.Type switch
                {
                    VariableDef.Types.DataType.NoType => LogicSignalState.Undefined,
                    VariableDef.Types.DataType.Bool => state.AsBool ? LogicSignalState.Safe : LogicSignalState.Unsafe,
                    _ => LogicSignalState.Int
                };
            }
        }

        /// <summary>
        /// Gets connections that are attached to this connector.
        /// </summary>
        [AllowNull]
        public List<LogicConnectionViewModel> Connections =>
            _connections ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(List<LogicConnectionViewModel>)} {nameof(Connections)}()' is null.");

        public string SignalName => UnderlyingOutputConnector.SignalName;

        [AllowNull]
        public VariableDef C3VariableDef
        {
            get => _c3VariableDef;
            set
            {
                if (Equals(_c3VariableDef, value))
                {
                    return;
                }
                _c3VariableDef = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(C3VariableDef)));
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputConnectorViewModel"/> class.
        /// </summary>
        /// <param name="block">
        /// Logic block view model that encompasses current output connector view model.
        /// </param>
        /// <param name="underlyingOutputConnector">
        /// Logic output connector represented by this output connector view model.
        /// </param>
        public OutputConnectorViewModel([DisallowNull] LogicBlockViewModel block, [DisallowNull] OutputConnector underlyingOutputConnector) : base(underlyingOutputConnector, block)
        {
            if (block == null)
                throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");

            if (underlyingOutputConnector == null)
                throw new ArgumentNullException(nameof(underlyingOutputConnector), "[NullGuard] underlyingOutputConnector is null.");

            _connections = new List<LogicConnectionViewModel>();

            _underlyingOutputConnector = underlyingOutputConnector;
            // Subscribes to its own notifications so that a raised IsSafe change recolors the
            // attached connections.
            PropertyChanged += OnIsSafeChanged;
        }

        #endregion

        /// <summary>
        /// Re-notifies this connector's state and status text. It then refreshes each attached
        /// connection and the connector at its To end, so target connectors follow this output's
        /// state.
        /// </summary>
        public void RefreshConnectionColors()
        {
            NotifyOfPropertyChange(() => LogicState);
            NotifyOfPropertyChange(() => OnlineStatusText);

            foreach (var connection in Connections)
            {
                connection.RefreshLogicState();
                connection.To.RefreshLogicState();
            }
        }

        #region Events handlers

        private void OnIsSafeChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IsSafe))
                return; // only care about changes to IsSafe property

            RefreshConnectionColors();
        }

        #endregion

        /// <summary>
        /// Adds connection to <see cref="Connections"/>.
        /// </summary>
        /// <param name="connection">
        /// Connection to be added.
        /// </param>
        public void AddConnection([DisallowNull] LogicConnectionViewModel connection)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection), "[NullGuard] connection is null.");

            Connections.Add(connection);

            // The connection takes this connector's current safeness and is marked analog only
            // when the signal type lacks the Bool flag.
            connection.IsSafe = IsSafe;
            connection.IsAnalog = (UnderlyingOutputConnector.SignalType & LogicSignalTypes.Bool) == 0;
            
            RaiseConnectionsChanged();
        }

        /// <summary>
        /// Removes connection from <see cref="Connections"/>.
        /// </summary>
        /// <param name="connection">
        /// Connection to be removed.
        /// </param>
        public void RemoveConnection([DisallowNull] LogicConnectionViewModel connection)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection), "[NullGuard] connection is null.");

            // List.Remove returns false rather than throwing when the connection is not attached,
            // and the change event is raised either way.
            Connections.Remove(connection);

            RaiseConnectionsChanged();
        }
    }
}
