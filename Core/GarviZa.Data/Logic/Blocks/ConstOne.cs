/*
 * Constant logic-one source: one output and no emitted SL3 logic, so consumers see the value only
 * through the output's signal name.
 */
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("fd541a80-8b00-4ca4-ac38-03e57a060f29")]
public class ConstOne : LogicBlockWithoutDisplayName
{
    private readonly OutputConnector _outputConnector;

    public OutputConnector Output => _outputConnector;

    public ConstOne()
    {
        _outputConnector = AddOutput();
    }

    /// <summary>
    /// The V06 naming uses the block's own signal name instead of the literal 1.
    /// </summary>
    public override void UpdateOutputSignalNamesV06()
    {
        Output.SignalName = SignalName;
    }

    public override void UpdateOutputSignalNames()
    {
        Output.SignalName = "1";
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
    }
}
