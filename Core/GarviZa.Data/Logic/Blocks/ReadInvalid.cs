/*
 * Defines a block that reads the invalid flag of its input signal and outputs it as a boolean,
 * using two SL3 lines.
 */
using System;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("0940afe8-e433-4acf-a963-d3bf02d1f3be")]
public class ReadInvalid : LogicBlock
{
    public ReadInvalid()
    {
        AddInput("input", 0, NoConnectionValidation.Error);
        AddOutput("invalid", 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null)
            throw new ArgumentNullException(nameof(doc), "[NullGuard] doc is null.");
        if (node == null)
            throw new ArgumentNullException(nameof(node), "[NullGuard] node is null.");
        // The raw read goes to SignalName_invalid, and the next line converts it to a bool under
        // SignalName. For SignalName r1, the intermediate variable is var.r1_invalid.
        node.Logic.Add($"var.{SignalName}_invalid = read_invalid(i={GetInput(0).SignalName})");
        node.Logic.Add($"var.{SignalName} = read_glb(i=var.{SignalName}_invalid) | type=bool");
    }
}
