/*
 * Computes a boolean gate over the i inputs, with the gate kind fixed at construction from the
 * block's type attribute. Evaluate reads each input as a bool, applies the chosen function and
 * writes one Bool output.
 */
using System;
using ELROLIA.Common.Protos.C3;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Protos.GarviZa;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.OnlineMode.Evaluators
{
    public class
        GateEvaluator : StackVarEvaluator
    {
        private readonly ILogger<GateEvaluator> _logger;

        public GateEvaluator([NotNull]OnlineNode onlineNode, [NotNull]IOFuncBlock blockDef, [NotNull]VariableDef[] varDefs) : base(onlineNode, blockDef,
            varDefs)
        {
            _logger = Logging.GetLogger<GateEvaluator>();
            // A missing or unrecognised type attribute throws, so a bad block fails when the
            // evaluator is created, not during evaluation.
            if (!blockDef.Attributes.TryGetValue("type", out var t))
            {
                throw new ArgumentException("Tried to create block without type arg.");
            }

            GateType = t switch
            {
                "and" => BooleanFunctionType.And,
                "nand" => BooleanFunctionType.Nand,
                "or" => BooleanFunctionType.Or,
                "nor" => BooleanFunctionType.Nor,
                "xor" => BooleanFunctionType.Xor,
                "xnor" => BooleanFunctionType.Xnor,
                _ => throw new ArgumentException("Invalid gate type."),
            };
        }

        private BooleanFunctionType GateType { get; }

        public override void Evaluate()
        {
            var names = BlockDef.InputVars["i"].Rs.ToList();
            if (!names.Any())
            {
                // No inputs gives Unknown instead of a gate result.
                Node.InternalSignals[Vars[0]] = OnlineSignalStateV2.Unknown;
                return;
            }

            var gatherInputs = names.Select(i => Node.GetOnlineModeState(i)).ToArray();
            var states = gatherInputs.Select(i => i.AsBool).ToArray();
            // Nullable timestamps sort with null first, so a single input without a timestamp
            // makes the output timestamp null; otherwise the smallest value is taken.
            var timestamp =
                (from t in gatherInputs.Select(i => i.UpdatedStopwatchTimestamp).OrderBy(t => t) select t)
                .FirstOrDefault();

            var result = GateType switch
            {
                BooleanFunctionType.And => states.All(b => b),
                BooleanFunctionType.Nand => !(states.All(b => b)),
                BooleanFunctionType.Or => states.Any(b => b),
                BooleanFunctionType.Nor => !(states.Any(b => b)),
                BooleanFunctionType.Xor => states.Aggregate(false, (b, b1) => b ^ b1),
                BooleanFunctionType.Xnor => !(states.Aggregate(false, (b, b1) => b ^ b1)),
                _ => throw new ArgumentException("Invalid gate type. Should be impossible."),
            };

            Node.InternalSignals[Vars[0]] = new OnlineSignalStateV2(result, VariableDef.Types.DataType.Bool, timestamp);
        }
    }
}
