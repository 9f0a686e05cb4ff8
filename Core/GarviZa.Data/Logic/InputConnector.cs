/*
 * Input side of a logic block connection point. It reads its single incoming LogicConnection and
 * computes an effective safeness in a fixed order: RequiredSafeness if set, then the connected
 * output's safeness, then DefaultSafeness, then the block's. Because Safeness and IsSafe are
 * computed, the RequiredSafeness and DefaultSafeness setters also raise notifications for them.
 * CanConnect decides whether an OutputConnector may feed this input, using signal type flags and
 * the required safeness.
 */
using System;
using System.Linq;

namespace GarviZa.Data.Logic;

public class InputConnector : Connector
{
    private Safeness? _defaultSafeness;
    private bool _excludeInPfhdReactionTimeCalculation;
    private Safeness? _requiredSafeness;
    private bool _alwaysSafe;
    private LogicSignalTypes _requiredLogicSignalType;

    public bool IsSafe => Safeness == Safeness.Safe;

    public Safeness Safeness {
        get {
            if (RequiredSafeness.HasValue) {
                return RequiredSafeness.Value;
            }

            // For example, with no required safeness and a connection whose safeness is Safe, the
            // result is Safe whatever DefaultSafeness holds.
            var connection = Connection;
            if (connection != null) {
                return connection.Safeness;
            }

            // The constructor always gives DefaultSafeness a value, so Block.Safeness is reached
            // only if DefaultSafeness is later set to null.
            return DefaultSafeness ?? Block.Safeness;
        }
    }

    [JetBrains.Annotations.NotNull]
    public string SignalName => Connection?.From.SignalName ?? "";

    public Safeness? DefaultSafeness {
        get => _defaultSafeness;
        set {
            if (Nullable.Equals(_defaultSafeness, value)) {
                return;
            }

            _defaultSafeness = value;
            OnPropertyChanged("Safeness");
            OnPropertyChanged("IsSafe");
            OnPropertyChanged("DefaultSafeness");
        }
    }

    public bool ExcludeInPfhdReactionTimeCalculation {
        get => _excludeInPfhdReactionTimeCalculation;
        set {
            if (_excludeInPfhdReactionTimeCalculation == value) {
                return;
            }

            _excludeInPfhdReactionTimeCalculation = value;
            OnPropertyChanged("ExcludeInPfhdReactionTimeCalculation");
        }
    }

    public Safeness? RequiredSafeness {
        get => _requiredSafeness;
        set {
            if (Nullable.Equals(_requiredSafeness, value)) {
                return;
            }

            _requiredSafeness = value;
            OnPropertyChanged("Safeness");
            OnPropertyChanged("IsSafe");
            OnPropertyChanged("RequiredSafeness");
        }
    }

    public bool AlwaysSafe {
        get => _alwaysSafe;
        set {
            if (_alwaysSafe == value) {
                return;
            }

            _alwaysSafe = value;
            OnPropertyChanged("AlwaysSafe");
        }
    }

    public LogicSignalTypes RequiredLogicSignalType {
        get => _requiredLogicSignalType;
        set {
            if (_requiredLogicSignalType == value) {
                return;
            }

            _requiredLogicSignalType = value;
            OnPropertyChanged("RequiredLogicSignalType");
        }
    }

    /// <summary>
    /// SingleOrDefault returns null when nothing is connected and throws InvalidOperationException
    /// if more than one connection is attached. Safeness, SignalName and Signal all pass that
    /// exception on.
    /// </summary>
    public LogicConnection Connection => Connections.SingleOrDefault();

    public LogicSignal? Signal => Connection?.Signal;

    public InputConnector(LogicBlock block, string name, int id, Safeness? defaultSafeness = null, Safeness? requiredSafeness = null, LogicSignalTypes requiredLogicSignalType = LogicSignalTypes.Bool)
        : base(block, name, id) {
        if (block == null) {
            throw new ArgumentNullException("block", "[NullGuard] block is null.");
        }
        if (name == null) {
            throw new ArgumentNullException("name", "[NullGuard] name is null.");
        }
        // A missing default becomes Safe. These setters raise PropertyChanged during construction,
        // when no handler can be subscribed yet.
        DefaultSafeness = defaultSafeness ?? Safeness.Safe;
        RequiredSafeness = requiredSafeness;
        RequiredLogicSignalType = requiredLogicSignalType;
    }

    public virtual bool CanConnect(OutputConnector from) {
        if (from == null) {
            throw new ArgumentNullException("from", "[NullGuard] from is null.");
        }
        // The signal types act as bit flags: the output qualifies if any of its type bits overlaps
        // the required ones.
        if ((from.SignalType & RequiredLogicSignalType) > 0) {
            // Without a required safeness any safeness is accepted; with one, the output's
            // computed safeness must match it exactly.
            return !RequiredSafeness.HasValue || from.Safeness == RequiredSafeness.Value;
        }

        return false;
    }
}
