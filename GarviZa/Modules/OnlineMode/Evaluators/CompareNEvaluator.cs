/*
 * Outputs true only when every i input matches the c input at the same position, compared as
 * booleans. It also records the earliest update timestamp among the inputs it visited.
 */
using ELROLIA.Common.Protos.C3;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace GarviZa.Modules.OnlineMode.Evaluators
{
    public class
        CompareNEvaluator : StackVarEvaluator
    {
        private readonly List<string> _i;
        private readonly List<string> _c;

        public CompareNEvaluator([NotNull]OnlineNode onlineNode, [NotNull]IOFuncBlock blockDef, [NotNull]VariableDef[] varDefs) : base(onlineNode, blockDef,
            varDefs)
        {
            // Input name lists are captured once at construction; Evaluate pairs them by index.
            _i = BlockDef.InputVars["i"].Rs.ToList();
            _c = BlockDef.InputVars["c"].Rs.ToList();
        }

        public override void Evaluate()
        {
            var r = true;
            long? earliestTimestamp = null;
            // Zip stops at the shorter list, so extra names on either side are ignored. With no
            // pairs the result is true and the timestamp null.
            foreach ((string iName, string cName) in _i.Zip(_c))
            {
                var iSignal = Node.GetOnlineModeState(iName);
                var cSignal = Node.GetOnlineModeState(cName);
                // Set timestamp to earliest if possible.
                if (iSignal.UpdatedStopwatchTimestamp.HasValue)
                {
                    if (!earliestTimestamp.HasValue || iSignal.UpdatedStopwatchTimestamp.Value < earliestTimestamp.Value)
                    {
                        earliestTimestamp = iSignal.UpdatedStopwatchTimestamp.Value;
                    }
                }

                if (cSignal.UpdatedStopwatchTimestamp.HasValue)
                {
                    if (!earliestTimestamp.HasValue || cSignal.UpdatedStopwatchTimestamp.Value < earliestTimestamp.Value)
                    {
                        earliestTimestamp = cSignal.UpdatedStopwatchTimestamp.Value;
                    }
                }

                // Compare signals.
                if (iSignal.AsBool != cSignal.AsBool)
                {
                    r = false;
                    // Breaking on the first mismatch means later pairs add nothing to the
                    // timestamp. With (i0,c0) matching and (i1,c1) differing, only those four
                    // signals' timestamps are considered.
                    break;
                }
            }

            Node.InternalSignals[Vars[0]] = new OnlineSignalStateV2(r, VariableDef.Types.DataType.Bool, earliestTimestamp);
        }
    }
}
