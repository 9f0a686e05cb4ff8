/*
 * Copies either the a inputs or the b inputs to the block's outputs, chosen by the single sel
 * input: false picks a, true picks b.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ELROLIA.Common.Protos.C3;

namespace GarviZa.Modules.OnlineMode.Evaluators
{
    public class
        FuncDemux2NEvaluator : StackVarEvaluator
    {
        public FuncDemux2NEvaluator([NotNull]OnlineNode onlineNode, [NotNull]IOFuncBlock blockDef, [NotNull]VariableDef[] varDefs) : base(onlineNode, blockDef, varDefs)
        {
        }

        public override void Evaluate()
        {
            var valSel = Node.GetOnlineModeState(BlockDef.InputVars["sel"].Rs.Single());
            if (!valSel.AsBool)
            {
                var valsA = BlockDef.InputVars["a"].Rs.Select(s => Node.GetOnlineModeState(s)).ToList();
                // Outputs and inputs are paired by position, and each input state is stored as is,
                // keeping its type and timestamp. Surplus entries on either side are dropped.
                foreach (var (v, o) in Vars.Zip(valsA))
                {
                    Node.InternalSignals[v] = o;
                }
            }
            else
            {
                var valsB = BlockDef.InputVars["b"].Rs.Select(s => Node.GetOnlineModeState(s)).ToList();
                foreach (var (v, o) in Vars.Zip(valsB))
                {
                    Node.InternalSignals[v] = o;
                }
            }
        }
    }
}
