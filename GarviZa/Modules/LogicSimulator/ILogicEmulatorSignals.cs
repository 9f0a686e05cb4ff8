using GarviZa.Modules.OnlineMode;
using ELROLIA.Common.Protos.C3;

namespace GarviZa.Modules.LogicSimulator;

/// <summary>
/// Reads and writes variable values as raw unsigned integers.
/// </summary>
public interface ILogicEmulatorSignals
{
    /// <summary>
    /// Returns the variable's current raw value.
    /// </summary>
    uint GetVariableState(VariableDef var);
    void SetVariableState(VariableDef var, uint value);

    /// <summary>
    /// Key = NodeID here on node online
    /// </summary>
    Dictionary<int, OnlineNode> Nodes { get; }
}
