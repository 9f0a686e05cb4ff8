/*
 * Builds an output block with eight shared transistor-or-relay pins whose inversion can be
 * changed, offering modes that use one to eight of them.
 */
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("3f95f7e9-0ef1-4627-b89a-f5b69ae9ebd3")]
public class AdvancedOutput : SynchronizedOutput
{
	public AdvancedOutput() : base()
	{
		List<OutputPin> pins = [.. Enumerable.Range(0, 8).Select(i => new OutputPin(this, CompatibleOutputType.Transistor | CompatibleOutputType.Relay) { CanChangeInvert = true })];
		for (int i = 1; i <= 8; i++)
		{
			// Mode value i gets the first i pins of the same list, so every mode reuses those pin
			// objects; for example, mode 3 uses pins 0 to 2.
			PinCollection.AddMode((PinConfigurationMode)i, pins.Take(i));
		}
		PinCollection.Mode = PinConfigurationMode.X2;
	}
}
