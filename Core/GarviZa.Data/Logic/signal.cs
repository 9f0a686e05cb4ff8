/*
 * Holds a fixed signal description made of a class, a logic type, a safeness, a name and a
 * sub-name. All five values are set once by the constructor and read through properties.
 */
using NullGuard;
using System.Diagnostics;

namespace GarviZa.Data.Logic;

public readonly struct Signal {

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly string? _class;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly LogicSignalTypes _logicSignalType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly Safeness _safeness;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly string? _signalName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly string? _subSignalName;

    public string? Class => _class;

    public LogicSignalTypes LogicSignalType => _logicSignalType;

    public Safeness Safeness => _safeness;

    /// <summary>
    /// Only the constructor supplies "__" as the default name, so default(Signal) leaves this value
    /// null.
    /// </summary>
    public string SignalName => _signalName!;

    public string? SubSignalName => _subSignalName;

    public Signal(
        string? @class,
        LogicSignalTypes logicSignalType = LogicSignalTypes.Bool,
        Safeness safeness = Safeness.Safe,
        string signalName = "__",
        string? subSignalName = null
        )
    {
        _class = @class;
        _logicSignalType = logicSignalType;
        _safeness = safeness;
        _signalName = signalName;
        _subSignalName = subSignalName;
    }

    public override string ToString()
    {
        // Trim removes the dots left by empty parts at either end. For example, class "A", name
        // "b" and no sub-name give "A.b." and then "A.b".
        return $"{Class ?? ""}.{SignalName}.{SubSignalName}".Trim('.');
    }
}
