/*
 * Models a safety strip input read through one voltage window pin. It has an "on" output and an
 * optional, unsafe "error" output that starts disabled. Both naming passes suffix the error
 * output's name with "_error". GenerateSl3 configures the pin's voltage window, classifies its two
 * sources as hi, lo or invalid, and derives the error signal from the invalid state.
 */
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using ELROLIA.Common.Firmware.Sl3;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("dbee297e-f1a1-4699-8674-f691719dca5b", typeof(SafetyStrip_DTO))]
    public class SafetyStrip : InputBlock
    {
        private VoltageWindowInputPin _pin;

        /// <summary>
        /// Outputs are looked up by name on every access.
        /// </summary>
        public OutputConnector ON => GetOutput("on");
        public OutputConnector Error => GetOutput("error");

        public override IEnumerable<OutputConnector> OnOutputs => [ON];

        public bool EnableErrorOutput
        {
            get => Error.IsEnabled;
            set
            {
                if (EnableErrorOutput == value)
                {
                    return;
                }

                SetConnectorEnabled(Error, value);
                OnPropertyChanged(nameof(EnableErrorOutput));
            }
        }

        public SafetyStrip()
        {
            AddOutput("on");
            AddOutput("error", 1, DefaultSafeness: Safeness.Unsafe);
            // The error output is created unsafe and then disabled, so it stays off the block
            // until EnableErrorOutput is set.
            EnableErrorOutput = false;
            _pin = new VoltageWindowInputPin(this);
            PinCollection.AddMode(PinConfigurationMode.Io, _pin);
        }

        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();

            // The suffix is appended to whatever name the base pass assigned, so it must follow
            // the base call.
            Error.SignalName += "_error";
        }
        
        public override void UpdateOutputSignalNamesV06()
        {
            base.UpdateOutputSignalNamesV06();

            Error.SignalName += "_error";
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            _ = doc ?? throw new ArgumentNullException(nameof(doc));
            _ = node ?? throw new ArgumentNullException(nameof(node));
            _pin.GenerateSl3VoltageWindow(doc, node, VoltageCompareType.InsideHysteresis, 50, 70, 70, 0);
            // Source pairs 01 and 10 read hi, 11 reads lo, and 00 marks the variable invalid.
            node.Logic.Add($"var.{SignalName} = compare2(i0={_pin.SignalNameSrc0}, i1={_pin.SignalNameSrc1}) | inp00=invalid, inp01=hi, inp10=hi, inp11=lo");
            // The variable's invalid flag goes into a helper signal, which the next line reads as
            // the bool error signal.
            node.Logic.Add(Error.SignalName + "_invalid = read_invalid(i=var." + SignalName + ")");
            node.Logic.Add(Error.SignalName + " = read_glb(i=" + Error.SignalName + "_invalid) | type=bool");
        }
    }
}
