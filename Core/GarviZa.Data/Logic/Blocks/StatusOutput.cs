using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Non-safety output on one transistor pin, e.g. a status lamp, switched by its input.
/// </summary>
[AnyMap("513a3630-f70f-4e5e-a167-2d2672a10ab7")]
public class StatusOutput : OutputBlock
{
	public InputConnector Input { get; }

	public override IEnumerable<InputConnector> OnConnectors => [Input];

	public StatusOutput()
	{
		Input = AddInput("", 0, NoConnectionValidation.Error, Safeness.Unsafe);
		PinCollection.AddMode(PinConfigurationMode.X1, new OutputPin(this, CompatibleOutputType.Transistor));
	}

	public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{
		foreach (var pin in PinCollection)
			pin.GenerateSl3(doc, node, false, Input.SignalName);
	}
}
