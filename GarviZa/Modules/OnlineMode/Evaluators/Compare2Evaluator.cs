/*
 * Evaluates a two-input boolean block from a four-entry truth table. The constructor reads the
 * names of the two input signals. It then reads four attributes, one for each combination of input
 * states, and stores whether each one selects High. Evaluate reads both inputs' current online
 * states from the node, looks up the table, and writes the result as a Bool signal into the node's
 * internal signals under the block's first variable.
 */
namespace GarviZa.Modules.OnlineMode.Evaluators;

using Protos.GarviZa;
using ELROLIA.Common.Protos.C3;
using System;
using System.Collections.Generic;
using System.Linq;

public class Compare2Evaluator : StackVarEvaluator
{
    private readonly string _i0;
    private readonly string _i1;
    private readonly Dictionary<(bool i0, bool i1), bool> _states;

    public Compare2Evaluator(OnlineNode onlineNode, IOFuncBlock blockDef, VariableDef[] varDefs) : base(onlineNode, blockDef, varDefs)
    {
        ArgumentNullException.ThrowIfNull(onlineNode);
        ArgumentNullException.ThrowIfNull(blockDef);
        ArgumentNullException.ThrowIfNull(varDefs);

        this._states = new Dictionary<(bool i0, bool i1), bool>();
        // Single throws unless the input's Rs holds exactly one element.
        this._i0 = this.BlockDef.InputVars["i0"].Rs.Single();
        this._i1 = this.BlockDef.InputVars["i1"].Rs.Single();
        // Parsing ignores case, and any value other than High stores false for that combination.
        this._states[(false, false)] = Enum.Parse<Compare2InputType>(this.BlockDef.Attributes["inp00"], true) == Compare2InputType.High;
        this._states[(false, true)] = Enum.Parse<Compare2InputType>(this.BlockDef.Attributes["inp01"], true) == Compare2InputType.High;
        this._states[(true, false)] = Enum.Parse<Compare2InputType>(this.BlockDef.Attributes["inp10"], true) == Compare2InputType.High;
        this._states[(true, true)] = Enum.Parse<Compare2InputType>(this.BlockDef.Attributes["inp11"], true) == Compare2InputType.High;
    }

    public override void Evaluate()
    {
        var i0 = this.Node.GetOnlineModeState(this._i0);
        var i1 = this.Node.GetOnlineModeState(this._i1);

        // AsBool reads false for a missing or non-Bool value, so an unknown input picks the same
        // entry as a low one.
        var result = this._states[(i1.AsBool, i0.AsBool)];

        var signal = new OnlineSignalStateV2(
            Value: result,
            Type: VariableDef.Types.DataType.Bool,
            UpdatedStopwatchTimestamp: i0.UpdatedStopwatchTimestamp ?? i1.UpdatedStopwatchTimestamp
        );
        this.Node.InternalSignals[this.Vars[0]] = signal;
    }
}
