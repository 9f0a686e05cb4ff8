/*
 * Builds an output block with two transistor pins, each allowed signal type Pp when off and Pn
 * when on.
 */
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("81403e7c-ef59-48b2-ac30-2b436aa0d00b")]
public class OSSDOutput : SynchronizedOutput
{
	public OSSDOutput() : base()
	{
		OutputPin pinPpNorm = new(this, CompatibleOutputType.Transistor) { AllowedSignalTypesOff = [IoSignalType.Pp], AllowedSignalTypesOn = [IoSignalType.Pn] },
			pinNpNorm = new(this, CompatibleOutputType.Transistor) { AllowedSignalTypesOff = [IoSignalType.Pp], AllowedSignalTypesOn = [IoSignalType.Pn] };
		// Both modes share the first pin object, and the two-pin mode, which is the default, adds
		// the second.
		PinCollection.AddMode(PinConfigurationMode.PpNormal, [pinPpNorm]);
		PinCollection.AddMode(PinConfigurationMode.TwoPpNormal, [pinPpNorm, pinNpNorm]);
		PinCollection.Mode = PinConfigurationMode.TwoPpNormal;
	}
}
