/*
 * Holds per-CPU tables from signal name to variable definition, plus one table from definition to
 * its current uint value, and resolves a signal's value through both. GetVariableState picks the
 * table for the requested CPU, finds the signal's definition there and then looks that definition
 * up in VariableStates. The dictionaries are created once and exposed directly, so callers fill
 * them in place. NodeSignalStatesV06 has no members.
 */
using System.Collections.Generic;
using GarviZa.Data;
using Util.C2.Protos;
using VariableDef = Util.C2.Protos.VariableDef;

namespace GarviZa.Modules.LogicEditor.EventAggregatorMessages
{
    public class NodeSignalStatesV07
    {
        private readonly Dictionary<string, VariableDef> _cpu1 = new();
        private readonly Dictionary<string, VariableDef> _cpu2 = new();
        private readonly Dictionary<string, VariableDef> _emul = new();
        private readonly Dictionary<VariableDef, uint> _variableStates = new();

        public Dictionary<string, VariableDef> Cpu1 =>
            _cpu1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<System.String,Util.C2.Protos.VariableDef> GarviZa.Modules.LogicEditor.EventAggregatorMessages.NodeSignalStatesV07::Cpu1()' is null.");

        public Dictionary<string, VariableDef> Cpu2 =>
            _cpu2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<System.String,Util.C2.Protos.VariableDef> GarviZa.Modules.LogicEditor.EventAggregatorMessages.NodeSignalStatesV07::Cpu2()' is null.");

        public Dictionary<string, VariableDef> Emul =>
            _emul ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<System.String,Util.C2.Protos.VariableDef> GarviZa.Modules.LogicEditor.EventAggregatorMessages.NodeSignalStatesV07::Emul()' is null.");

        public Dictionary<VariableDef, uint> VariableStates =>
            _variableStates ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<Util.C2.Protos.VariableDef,System.UInt32> GarviZa.Modules.LogicEditor.EventAggregatorMessages.NodeSignalStatesV07::VariableStates()' is null.");

        public uint GetVariableState(string signalName, VariableDef.Types.CPU cpu)
        {
            if (signalName is null)
            {
                throw new System.ArgumentNullException(nameof(signalName), "[NullGuard] signalName is null.");
            }

            // A CPU value other than the three listed maps to a new empty table, so the lookup
            // below finds nothing and the result is 0.
            var cpuDict = cpu switch
            {
                VariableDef.Types.CPU.Cpu1 => Cpu1,
                VariableDef.Types.CPU.Cpu2 => Cpu2,
                VariableDef.Types.CPU.Emulator => Emul,
                _ => new Dictionary<string, VariableDef>(),
            };
            if (cpuDict.ContainsKey(signalName))
            {
                // A name found in the CPU table whose definition has no entry in VariableStates
                // makes this indexer throw KeyNotFoundException. Example: Cpu2 maps X to d and
                // VariableStates maps d to 5, so X on Cpu2 gives 5, while X on Cpu1 gives 0 if
                // Cpu1 lacks X.
                return VariableStates[cpuDict[signalName]];
            }
            return 0;

        }
    }

    public class NodeSignalStatesV06
    {
    }
}
