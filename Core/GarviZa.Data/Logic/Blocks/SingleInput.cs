/*
 * Models a plain single input block: one input pin, with changeable inversion and special voltage
 * setting, feeding one "on" output. The output reuses the pin's on signal name, so GenerateSl3
 * emits only the pin's own code.
 */
using Util.Serialization.Attributes;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;

namespace GarviZa.Data.Logic.Blocks
{
    [VisibleAtReleaseLevel(PreReleaseType.Drop)]
    [AnyMap("9b6befa3-4eb0-41a4-afb3-a455296c17e9")]
    public class SingleInput : InputBlock
    {
        private readonly OutputConnector _buttonOutput;

        public OutputConnector ON => _buttonOutput;

        public override IEnumerable<OutputConnector> OnOutputs => [ON];

        public SingleInput()
        {
            var pin1 = new InputPin(this)
            {
                CanChangeInvert = true,
                CanChangeIsSpecialVoltageEnabled = true
            };
            PinCollection.AddMode(PinConfigurationMode.Io, pin1);
            _buttonOutput = AddOutput("on");
        }
        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();
            // Single throws unless exactly one pin is active, which the single Io mode ensures.
            var pin = PinCollection.Single<InputPin>()!;
            // Overrides the base name so the output refers directly to the pin's on signal.
            ON.SignalName = pin.SignalNameON;
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            _ = doc ?? throw new ArgumentNullException(nameof(doc));
            _ = node ?? throw new ArgumentNullException(nameof(node));
            PinCollection.Single<InputPin>()!.GenerateSl3(doc, node);
        }
    }
}
