/*
 * Abstract view model that wraps a data-layer Connector belonging to a LogicBlockViewModel and
 * re-raises each of that connector's property changes under the same property name. It stores a
 * drawing position and an inversion flag. While inverted, the reported Position is shifted 19
 * units to the right, so changing either the stored point or the flag re-notifies X, Y and
 * Position and fires PositionChanged. Subclasses supply IsSafe and LogicState, and call
 * RaiseConnectionsChanged when their connections change.
 */
namespace GarviZa.Modules.LogicEditor.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows;
    using Caliburn.Micro;
    using ELROLIA.Common.Framework;
    using Gemini.Framework.Commands;
    using Gemini.Framework.ContextMenu;
    using Microsoft.Extensions.Logging;
    using Modules.OnlineMode;
    using Data.Logic;

    [DebuggerDisplay("{Block.DisplayName}.{" + nameof(Name) + "}")]
    public abstract class ConnectorViewModel : PropertyChangedBase
    {
        #region Private Fields

        /// <summary>
        /// Bindable, so a context menu bound to ContextActions sees the Invert entry that the
        /// constructor adds.
        /// </summary>
        private readonly IObservableCollection<ContextAction> contextActions = new BindableCollection<ContextAction>();

        /// <summary>
        /// Raw point as set through Position; the getter adds the inversion offset on top of it.
        /// </summary>
        private Point position;

        private readonly Connector underlyingConnector;
        private readonly LogicBlockViewModel block;
        private bool isInverted;

        #endregion

        #region Events

        public event EventHandler PositionChanged;
        public event EventHandler ConnectionsChanged;

        #endregion

        #region Construction

        protected ConnectorViewModel(Connector underlyingConnector, LogicBlockViewModel block)
        {
            this.underlyingConnector = underlyingConnector;
            // Forwards each PropertyChanged of the connector, so bindings to same-named properties
            // here (Name, IsEnabled and so on) refresh.
            this.underlyingConnector.PropertyChanged += this.OnUnderlyingPropertyChanged;
            this.block = block;

            this.ContextActions.Add(new ContextAction("Invert", new RelayCommand(this.Invert)));
        }

        private void OnUnderlyingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(e.PropertyName);
        }

        #endregion

        #region Public Properties

        public string Name => this.UnderlyingConnector.Name;
        /// <summary>
        /// Falls back to Name when the connector has no display name.
        /// </summary>
        public string DisplayName => this.UnderlyingConnector.DisplayName ?? this.Name;

        public Connector UnderlyingConnector => this.underlyingConnector;
        public LogicBlockViewModel Block => this.block;

        public int ID => this.UnderlyingConnector.ID;

        public Point Position
        {
            // Example: a stored point of (100, 40) reads as (119, 40) while inverted; the stored
            // point itself never changes.
            get
                => this.IsInverted ? (this.position + new Vector(19, 0)) : this.position;
            set
            {
                // Compares the raw stored point, not the shifted one, so setting the same raw
                // point again raises nothing.
                if (Equals(this.position, value))
                {
                    return;
                }

                this.position = value;

                this.NotifyOfPropertyChange(() => this.X);
                this.NotifyOfPropertyChange(() => this.Y);
                this.OnPositionChanged();
                this.NotifyOfPropertyChange(() => this.Position);
            }
        }

        /// <summary>
        /// Both include the inversion offset and have no setters, so they rely on the explicit
        /// notifications in the Position and IsInverted setters.
        /// </summary>
        public double X => this.Position.X;
        public double Y => this.Position.Y;
        public bool IsEnabled => this.UnderlyingConnector.IsEnabled;

        public bool IsInverted
        {
            get => this.isInverted;
            set
            {
                if (this.isInverted == value)
                {
                    return;
                }

                this.isInverted = value;

                // Toggling moves the reported point by 19 units without touching the stored one,
                // so every position listener has to be told here.
                this.OnPositionChanged();
                this.NotifyOfPropertyChange(() => this.Position);
                this.NotifyOfPropertyChange(() => this.X);
                this.NotifyOfPropertyChange(() => this.Y);

                this.NotifyOfPropertyChange(() => this.IsInverted);
            }
        }

        public abstract bool IsSafe { get; }

        public IObservableCollection<ContextAction> ContextActions => this.contextActions;

        public abstract LogicSignalState LogicState { get; }

        private void Invert()
        {
            this.IsInverted = !this.IsInverted;
        }

        #endregion

        #region Logging

        /// <summary>
        /// GetCurrentMethod runs in the static initializer, so the logger is keyed to
        /// ConnectorViewModel for all subclasses.
        /// </summary>
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overrides should call the base method, or PositionChanged stops firing.
        /// </summary>
        protected virtual void OnPositionChanged()
        {
            this.PositionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called by subclasses, for example by an input whose Connection has been replaced.
        /// </summary>
        protected void RaiseConnectionsChanged()
        {
            this.ConnectionsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
