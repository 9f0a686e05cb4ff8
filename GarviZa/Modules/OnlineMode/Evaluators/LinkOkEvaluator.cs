/*
 * Handles func.read_linkok blocks; its Evaluate is empty, so evaluating it leaves the node's
 * internal signals unchanged.
 */
using ELROLIA.Common.Protos.C3;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.OnlineMode.Evaluators
{
    public class LinkOkEvaluator : StackVarEvaluator
    {
        public LinkOkEvaluator([NotNull]OnlineNode onlineNode, [NotNull]IOFuncBlock blockDef, [NotNull]VariableDef[] varDefs) : base(onlineNode, blockDef,
            varDefs)
        {
        }

        public override void Evaluate()
        {
        }
    }
}
