/*
 * Evaluator that computes nothing: each Evaluate call overwrites every one of the block's
 * variables in the node's internal signals with the Unknown state.
 */
namespace GarviZa.Modules.OnlineMode.Evaluators;

using ELROLIA.Common.Protos.C3;
using System;

public class DummyEvaluator : StackVarEvaluator
{
    public DummyEvaluator(OnlineNode onlineNode, IOFuncBlock blockDef, VariableDef[] varDefs)
        : base(onlineNode, blockDef, varDefs)
    {
        ArgumentNullException.ThrowIfNull(onlineNode);
        ArgumentNullException.ThrowIfNull(blockDef);
        ArgumentNullException.ThrowIfNull(varDefs);
    }

    public override void Evaluate()
    {
        // Unknown has a null value, so AsBool on these signals reads false.
        foreach (var localVar in this.Vars)
            this.Node.InternalSignals[localVar] = OnlineSignalStateV2.Unknown;
    }
}
