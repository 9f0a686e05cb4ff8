/*
 * Base for the block evaluators. Each one holds its node, block definition and output variables.
 * Evaluate is where a subclass reads inputs from the node and writes results into
 * Node.InternalSignals. Create picks the concrete evaluator from the block's Typ string.
 */
using System;
using ELROLIA.Common.Protos.C3;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.OnlineMode.Evaluators
{
    public abstract class
        StackVarEvaluator
    {
        protected OnlineNode Node { get; }
        public IOFuncBlock BlockDef { get; }
        /// <summary>
        /// Output variables, indexed by the subclasses; the gate and compareN evaluators write only
        /// Vars[0].
        /// </summary>
        public VariableDef[] Vars { get; }
        public string BlockName => BlockDef.Name;

        protected StackVarEvaluator(OnlineNode onlineNode, IOFuncBlock blockDef, VariableDef[] varDefs)
        {
            Node = onlineNode;
            BlockDef = blockDef;
            Vars = varDefs;
        }

        /// <summary>
        /// Dispatch is an exact, case-sensitive string match on Typ. Any other value throws
        /// ArgumentException, so only the listed block types get an evaluator.
        /// </summary>
        public static StackVarEvaluator Create([NotNull]OnlineNode onlineNode, [NotNull]IOFuncBlock blockDef, [NotNull]VariableDef[] varDefs) => blockDef.Typ switch
        {
            @"func.gate" => new GateEvaluator(onlineNode, blockDef, varDefs),
            @"func.negate" => new NegateEvaluator(onlineNode, blockDef, varDefs),
            @"func.compare2" => new Compare2Evaluator(onlineNode, blockDef, varDefs),
            @"func.compareN" => new CompareNEvaluator(onlineNode, blockDef, varDefs),
            @"func.read_invalid" => new DummyEvaluator(onlineNode, blockDef, varDefs),
            @"func.read_linkok" => new LinkOkEvaluator(onlineNode, blockDef, varDefs),
            @"func.demux_2_n" => new FuncDemux2NEvaluator(onlineNode, blockDef, varDefs),
            _ => throw new ArgumentException("No evaluator found for the function type " + blockDef.Typ + "."),
        };
        public abstract void Evaluate();
    }
}
