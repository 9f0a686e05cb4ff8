/*
 * Constant logic-zero source: one output and no emitted SL3 logic, so consumers see the value only
 * through the output's signal name.
 */
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("3f4da6f6-adc8-42f4-b9cf-2fc189886f54")]
public class ConstZero : LogicBlockWithoutDisplayName
{
    private readonly OutputConnector _outputConnector;

    public OutputConnector Output => _outputConnector;

    public ConstZero()
    {
        _outputConnector = AddOutput();
    }

    public override void UpdateOutputSignalNames()
    {
        Output.SignalName = "0";
    }

    /// <summary>
    /// The V06 naming uses the block's own signal name instead of the literal 0.
    /// </summary>
    public override void UpdateOutputSignalNamesV06()
    {
        Output.SignalName = SignalName;
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
    }
}
