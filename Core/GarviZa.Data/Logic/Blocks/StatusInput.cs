/*
 * Models a single digital status input: one unsafe 'on' output driven by one input pin that
 * accepts zero when off and Vdc when on. The output takes its signal name from the pin, and Sl3
 * generation writes that pin as a non-safe digital input in the node's IO table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;


namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("d3338dbd-4690-4568-8f0c-b01c167a7a56")]
    public class StatusInput : InputBlock
    {
        #region Properties

        public OutputConnector ON { get; }

        public override IEnumerable<OutputConnector> OnOutputs => new[]
        {
            ON
        };
        
        /// <summary>
        /// Single() throws unless exactly one pin is present. The constructor registers one pin in
        /// Input mode.
        /// </summary>
        public InputPin InputPin => PinCollection.Single();

        #endregion

        #region Creation & Destruction

        public StatusInput()
        {
            ON = AddOutput("on", 0, NoConnectionValidation.Warning, Safeness.Unsafe);
            ON.MyVarClass = "io_src";
            ON.SubSignalName = "input";

            PinCollection.AddMode(
                PinConfigurationMode.Input,
                new InputPin(this)
                {
                    AllowedSignalTypesOff = SignalTypeHelper.Zero,
                    AllowedSignalTypesOn = SignalTypeHelper.Vdc
                }
            );
        }

        #endregion

        #region Methods

        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();
            // Runs after the base naming pass, so the pin's ON name overrides whatever the base
            // assigned to the output.
            ON.SignalName = PinCollection.Single().SignalNameON;
        }

        public override void GenerateSl3( Sl3Doc doc, Sl3Node node )
        {
            InputPin pin = PinCollection.Single();
            // Keyed by the pin's signal name, so a second assignment with the same name replaces
            // the first entry.
            node.Io[ pin.SignalName ] = new Sl3NodeIO
            {
                Safe = false,
                Pin = pin.PinNumber,
                Typ = Sl3IoType.dig_input,
            };
        }

        #endregion
    }
}
