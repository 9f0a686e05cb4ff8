/*
 * Models a push button input block with one combo input pin, a debounced "button" output and an
 * optional lamp input. The constructor registers the pin in Io mode, creates the output, and adds
 * a lamp input that starts disabled. GenerateSl3 emits the pin's own code, a delay line built from
 * the on and off filter times, and a lamp control copy while the lamp is enabled. OnMapped resets
 * mapped filter times of zero to 10 ms.
 */
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization;
using Util.Serialization.Attributes;
using ELROLIA.Common.Firmware.Sl3;
using static Protos.GarviZa.PushButton_DTO.Types;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("d379662d-abd7-47c8-bb66-d8522fb61eaa", typeof(PushButton_DTO))]
    public class PushButton : InputBlock, ILogicOutput, IHaveAfterMapLogic<PushButton_DTO>
    {
        /// <summary>
        /// Both filter times default to 10 ms; the inspector attributes limit them to the range 1
        /// ms through 1 s.
        /// </summary>
        private TypedTimeSpan _filterOn = TypedTimeSpan.FromMilliseconds(10);
        private TypedTimeSpan _filterOff = TypedTimeSpan.FromMilliseconds(10);
        private PushButtonColor _buttonColor;

        private readonly InputConnector _lampInput;
        private readonly OutputConnector _buttonOutput;

        public InputConnector LampInput => _lampInput;
        public OutputConnector ON => _buttonOutput;

        public override IEnumerable<OutputConnector> OnOutputs => [ON];

        /// <summary>
        /// IsOutput is true only while the lamp input is enabled.
        /// </summary>
        public bool IsOutput => EnableLampInput;

        [InspectorOrder(2)]
        public bool EnableLampInput
        {
            get => LampInput.IsEnabled;
            set
            {
                if (EnableLampInput == value)
                {
                    return;
                }

                // Toggling the lamp also changes IsOutput, so both property names are raised.
                SetConnectorEnabled(LampInput, value);
                OnPropertyChanged(nameof(IsOutput));
                OnPropertyChanged(nameof(EnableLampInput));
            }
        }

        [InspectorOrder(3)]
        [InspectorTimeSpanUnits(TimeDisplayUnit.Milliseconds)]
        [MaxTypedTimeSpanValue(1, TimeDisplayUnit.Seconds)]
        [MinTypedTimeSpanValue(1, TimeDisplayUnit.Milliseconds)]
        public virtual TypedTimeSpan FilterOn
        {
            get => _filterOn;
            set
            {
                if (_filterOn == value)
                {
                    return;
                }

                _filterOn = value;
                OnPropertyChanged(nameof(FilterOn));
            }
        }

        [InspectorOrder(4)]
        [InspectorTimeSpanUnits(TimeDisplayUnit.Milliseconds)]
        [MaxTypedTimeSpanValue(1, TimeDisplayUnit.Seconds)]
        [MinTypedTimeSpanValue(1, TimeDisplayUnit.Milliseconds)]
        public virtual TypedTimeSpan FilterOff
        {
            get => _filterOff;
            set
            {
                if (_filterOff == value)
                {
                    return;
                }

                _filterOff = value;
                OnPropertyChanged(nameof(FilterOff));
            }
        }

        [InspectorOrder(5)]
        public PushButtonColor ButtonColor
        {
            get => _buttonColor;
            set
            {
                if (_buttonColor == value)
                {
                    return;
                }

                _buttonColor = value;
                OnPropertyChanged(nameof(ButtonColor));
            }
        }

        /// <summary>
        /// Single() throws unless exactly one pin is active; the constructor's single Io mode
        /// provides exactly one.
        /// </summary>
        public int PinNumber => PinCollection.Single().PinNumber;

        public ComboInputPin Pin => PinCollection.Cast<ComboInputPin>().Single()!;

        public PushButton()
        {
            PinCollection.AddMode(PinConfigurationMode.Io, new ComboInputPin(this));

            _buttonOutput = AddOutput("button");
            ON.SubSignalNameV06 = "input";

            _lampInput = AddInput("lamp", 0, NoConnectionValidation.Error, Safeness.Unsafe);
            // The lamp input starts disabled, so IsOutput is false and GenerateSl3 writes no lamp
            // copy until EnableLampInput is set.
            SetConnectorEnabled(LampInput, false);
            DisconnectInternal(LampInput, ON);
        }

        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            _ = doc ?? throw new ArgumentNullException(nameof(doc));
            _ = node ?? throw new ArgumentNullException(nameof(node));
            Pin.GenerateSl3(doc, node);
            var logic = node.Logic;
            // The pin's own code is generated first. Example: with FilterOn 10 ms and FilterOff 20
            // ms, this line ends in "t_on=10, t_off=20".
            logic.Add($"var.{SignalName} = delay(input={Pin.SignalNameON}) | t_on={FilterOn.TotalMilliseconds}, t_off={FilterOff.TotalMilliseconds}");

            if (LampInput.IsEnabled)
            {
                // The lamp signal drives the pin's ctrl signal, but only while the lamp input is
                // enabled.
                node.Copies.Add("io." + Pin.SignalName + ".ctrl = " + LampInput.SignalName);
            }
        }

        public void OnMapped(PushButton_DTO data)
        {
            // The data argument is only null-checked; the checks below read the values already
            // mapped onto this block.
            _ = data ?? throw new ArgumentNullException(nameof(data));
            //compatibilität mit Datei v6
            if (FilterOff.RoundedMillis == 0)
            {
                // Each filter time that rounds to 0 ms is reset to the 10 ms default on its own;
                // nonzero values stay as they are.
                FilterOff = TypedTimeSpan.FromMilliseconds(10);
            }

            if (FilterOn.RoundedMillis == 0)
            {
                FilterOn = TypedTimeSpan.FromMilliseconds(10);
            }
        }
    }
}
