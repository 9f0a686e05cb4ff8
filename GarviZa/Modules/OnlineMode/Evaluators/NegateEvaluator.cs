/*
 * Inverts a single boolean input and writes it to the block's only output, carrying over the
 * input's update timestamp.
 */
using System;
using ELROLIA.Common.Protos.C3;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.OnlineMode.Evaluators
{
    public class
        NegateEvaluator : StackVarEvaluator
    {
        private readonly ILogger<NegateEvaluator> _logger;
        private VariableDef Var { get; }

        public NegateEvaluator([NotNull]OnlineNode onlineNode, [NotNull]IOFuncBlock blockDef, [NotNull]VariableDef[] varDefs) : base(onlineNode, blockDef,
            varDefs)
        {
            _logger = Logging.GetLogger<NegateEvaluator>();
            // Vars.Single throws unless the block has exactly one output variable.
            Var = Vars.Single();
            // A wrong input count is only logged here; the Single call in Evaluate throws for it
            // later.
            if (blockDef.InputVars["i"].Rs.Count != 1)
            {
                _logger.LogError("Got != 1 inputs to negate.");
            }
        }

        public override void Evaluate()
        {
            var inputName = BlockDef.InputVars["i"].Rs.Single();
            var v = Node.GetOnlineModeState(inputName);
            // The output is always typed Bool, whatever the input's type.
            var outVar = new OnlineSignalStateV2(
                !v.AsBool, 
                VariableDef.Types.DataType.Bool, 
                v.UpdatedStopwatchTimestamp);
            Node.InternalSignals[Var] = outVar;
        }
    }
}
