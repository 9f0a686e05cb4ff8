/*
 * Defines an input block with sixteen outputs, N01 to N16 numbered 1 to 16, whose signal names
 * depend on the project's node count.
 */
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("1f50cd53-013a-4225-ac90-80c4c7b51cae")]
public class LinkAll : LogicBlock, ILogicInput
{
    public LinkAll()
    {
        for (int i = 1; i <= 16; i++)
        {
            AddOutput($"N{i:d2}", i, NoConnectionValidation.None);
        }
    }

    /// <summary>
    /// Each enabled output gets its number appended, so a base name x becomes x_5 for N05.
    /// </summary>
    public override void UpdateOutputSignalNamesV06()
    {
        base.UpdateOutputSignalNamesV06();
        foreach (var connector in EnabledOutputs)
            connector.SignalName += "_" + connector.ID;
    }

    /// <summary>
    /// This runs after the base call, so these constants replace the base names. Outputs numbered
    /// up to the node count become 1 and the rest 0. With 3 nodes, N01..N03 are 1; with no project,
    /// all are 0.
    /// </summary>
    public override void UpdateOutputSignalNames()
    {
        int numNodes = Project?.Nodes.Count ?? 0;
        base.UpdateOutputSignalNames();
        foreach (var connector in EnabledOutputs)
            connector.SignalName = (connector.ID <= numNodes) ? "1" : "0";
    }
}
