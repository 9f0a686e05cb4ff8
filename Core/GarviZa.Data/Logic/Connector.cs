/*
 * Models one connection point of a LogicBlock: its owning block, name, ID, enabled flag, display
 * name and the LogicConnection objects attached to it. PropertyChanged is raised for changes to
 * the display name, the enabled flag and the validation setting. The connection list changes only
 * through the internal Connect_Internal and Disconnect_Internal methods and is exposed as a
 * read-only view. The enabled state and the connections guard each other: a disabled connector
 * refuses new connections, and disabling a connector that still has connections throws
 * GraphStateException.
 */
using elrolia.Util.Annotations;
using GarviZa.Data.Logic.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GarviZa.Data.Logic;

public abstract class Connector : INotifyPropertyChanged {
    private readonly LogicBlock _block;
    private readonly string _name;
    private bool _isEnabled = true;
    private string _displayName;

    private readonly List<LogicConnection> _connections = [];
    private NoConnectionValidation _noConnectionValidation;

    public event PropertyChangedEventHandler PropertyChanged;

    [JetBrains.Annotations.NotNull]
    public LogicBlock Block {
        get {
            return _block ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicBlock GarviZa.Data.Logic.Connector::Block()' is null.");
        }
    }

    [JetBrains.Annotations.NotNull]
    public string Name {
        get {
            return _name ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Data.Logic.Connector::Name()' is null.");
        }
    }

    public string DisplayName {
        get => _displayName;
        set {
            // The comparison is ordinal and null-safe, so setting the same text, or null over
            // null, raises no PropertyChanged.
            if (string.Equals(_displayName, value, StringComparison.Ordinal)) {
                return;
            }

            _displayName = value;
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    public int ID { get; }

    public bool IsEnabled {
        get => _isEnabled;
        internal set {
            if (_isEnabled == value) {
                return;
            }

            _isEnabled = value;
            // The connection check runs before the change notification, so a refused disable
            // throws before any listener hears of it.
            OnIsEnabledChanged();
            OnPropertyChanged(nameof(IsEnabled));
        }
    }

    [JetBrains.Annotations.NotNull]
    public IEnumerable<LogicConnection> Connections {
        get {
            // AsReadOnly wraps the live list, so callers see later adds and removes but cannot
            // modify the list through this property.
            return _connections.AsReadOnly() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Data.Logic.LogicConnection> GarviZa.Data.Logic.Connector::Connections()' is null.");
        }
    }

    public bool HasConnection => Connections.Any();

    public int NumConnections => _connections.Count;

    internal NoConnectionValidation NoConnectionValidation {
        get => _noConnectionValidation;
        set {
            if (_noConnectionValidation == value) {
                return;
            }

            _noConnectionValidation = value;
            OnPropertyChanged(nameof(NoConnectionValidation));
        }
    }

    protected Connector([JetBrains.Annotations.NotNull] LogicBlock block, [JetBrains.Annotations.NotNull] string name, int id) {
        _block = block;
        _name = name;
        ID = id;
    }

    /// <summary>
    /// A null connection or a disabled connector is rejected before anything is added; no duplicate
    /// check is made.
    /// </summary>
    internal void Connect_Internal(LogicConnection connection) {
        if (connection == null) {
            throw new ArgumentNullException(nameof(connection));
        }

        if (!IsEnabled) {
            throw new GraphStateException("This connector is disabled and cannot be connected.");
        }

        _connections.Add(connection);
    }

    internal void Disconnect_Internal(LogicConnection connection) {
        // A connection that is not in the list, including null, throws GraphStateException;
        // otherwise Remove drops the first matching entry.
        if (!_connections.Contains(connection)) {
            throw new GraphStateException("Not my connection.");
        }

        _connections.Remove(connection);
    }

    private void OnIsEnabledChanged() {
        // Only the switch to disabled is checked; enabling is always allowed.
        if (IsEnabled == false && Connections.Any()) {
            throw new GraphStateException("Cannot disable connector when still connected.");
        }
    }

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
