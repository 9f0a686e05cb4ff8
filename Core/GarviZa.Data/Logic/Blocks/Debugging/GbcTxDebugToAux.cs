/*
 * Debug logic block with sixteen unsafe boolean outputs, ch00 to ch15, each tagged with the
 * "aux.inp" variable class. When generating SL3 it turns on the node's GbcTxToAux debug option and
 * reserves one aux input memory slot for each connected channel.
 */
using System.Linq;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks.Debugging
{
    [AnyMap("dea107df-804b-4e5e-90e2-4558dec7c5ca")]
    public class GbcTxDebugToAux : LogicBlock
    {
        public GbcTxDebugToAux()
        {
            for (int i = 0; i < 16; i++)
            {
                AddOutput($"ch{i:d2}", i, NoConnectionValidation.None, Safeness.Unsafe).MyVarClass = "aux.inp";
            }
        }

        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();
            foreach (var output in EnabledOutputs)
            {
                // Appends the channel name to whatever the base set, so ch05 ends in "_ch05".
                output.SignalName = output.SignalName + "_" + output.Name;
            }
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            node.NodeParameters.Debug ??= new Sl3NodeDebugOptions();
            node.NodeParameters.Debug.GbcTxToAux = true;

            // Channel IDs 0 to 15 map to positions 160 to 175.
            const int offset = 16 * 10;

            foreach (var output in EnabledOutputs)
            {
                if (output.Connections.Any())
                {
                    // The map is created on the first connected channel, so a block with no
                    // connections leaves AuxInp untouched.
                    node.Memories.AuxInp ??= [];
                    node.Memories.AuxInp[SignalName + "_" + output.Name] = new Sl3Memory()
                    {
                        Position = offset + output.ID,
                        Safe = false,
                        Typ = "bool",
                    };
                }
            }
        }
    }
}
