/*
 * Output block whose pins all run in XPulse mode, each fed from four required inputs: fixed,
 * pulse0, pulse1 and pulse_inv. It also has an external fault output. The block is marked visible
 * at the Drop pre-release level. SL3 generation lets each pin emit its own XPulse code, then
 * copies the four input signals into that pin's io fields. All four inputs count as on connectors.
 */
using System.Collections.Generic;
using System.Linq;
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using JetBrains.Annotations;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("87c6ed97-ff21-4073-8074-f9621a67b968", typeof(XPulse2Output_DTO))]
    [VisibleAtReleaseLevel(PreReleaseType.Drop)]
    public class XPulse2Output : OutputBlock
    {
        int phase;

        /// <summary>
        /// Every input counts as an on connector, unlike SynchronizedOutput, which lists only its
        /// control input.
        /// </summary>
        [NotNull] public override IEnumerable<InputConnector> OnConnectors => AllInputs ?? throw new System.InvalidOperationException();

        public int Phase
        {
            get => phase;
            set
            {
                // Change notification fires only on a real change.
                if (phase == value) return;
                phase = value;
                OnPropertyChanged(nameof(Phase));
            }
        }

        public XPulse2Output()
        {
            // Each of the four inputs reports an error when left unconnected; the external fault
            // output only warns.
            fixedInputConnector =
                AddInput("fixed", 0, NoConnectionValidation.Error);
            pulse0InputConnector =
                AddInput("pulse0", 1, NoConnectionValidation.Error);
            pulse1InputConnector =
                AddInput("pulse1", 2, NoConnectionValidation.Error);
            pulseInvertedInputConnector =
                AddInput("pulse_inv", 3, NoConnectionValidation.Error);
            externalFaultDetectedOutputConnector =
                AddOutput("ext_fault", 0, NoConnectionValidation.Warning, null);

            // The only pin mode registered is XPulse, with the pin disabled when off and an output
            // when on.
            PinCollection.AddMode(PinConfigurationMode.XPulse, new NewXpulseOutputPin(this)
            {
                SignalTypeOff = IoSignalType.SigTypeDisabled,
                AllowedSignalTypesOff = [IoSignalType.SigTypeDisabled],
                AllowedSignalTypesOn = [IoSignalType.SigTypeOutput]
            });
        }

        readonly InputConnector fixedInputConnector;
        readonly InputConnector pulse0InputConnector;
        readonly InputConnector pulse1InputConnector;
        readonly InputConnector pulseInvertedInputConnector;
        readonly OutputConnector externalFaultDetectedOutputConnector;

        [NotNull]
        public InputConnector Fixed => fixedInputConnector ?? throw new System.InvalidOperationException();
        [NotNull]
        public InputConnector Pulse0 => pulse0InputConnector ?? throw new System.InvalidOperationException();
        [NotNull]
        public InputConnector Pulse1 => pulse1InputConnector ?? throw new System.InvalidOperationException();
        [NotNull]
        public InputConnector PulseInverted => pulseInvertedInputConnector ?? throw new System.InvalidOperationException();
        [NotNull]
        public OutputConnector ExternalFaultDetected => externalFaultDetectedOutputConnector ?? throw new System.InvalidOperationException();

        /// <summary>
        /// cast is safe because xpulse 2 has only xpulse pins
        /// </summary>
        [NotNull]
        public IEnumerable<NewXpulseOutputPin> XPulsePins => PinCollection.Cast<NewXpulseOutputPin>() ?? throw new System.InvalidOperationException();

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            // Cast is lazy, so pin types are checked only as this loop enumerates them.
            foreach (var output in XPulsePins)
            {
                output.GenerateXPulseSl3(doc, node, true);
                
                // Example: a pin named "x1" gets "io.x1.fixed = " followed by the Fixed input's
                // signal, and likewise for pulse0, pulse1 and pulseInverted.
                node.Copies.Add($"io.{output.SignalName}.fixed = {Fixed.SignalName}");
                node.Copies.Add($"io.{output.SignalName}.pulse0 = {Pulse0.SignalName}");
                node.Copies.Add($"io.{output.SignalName}.pulse1 = {Pulse1.SignalName}");
                node.Copies.Add($"io.{output.SignalName}.pulseInverted = {PulseInverted.SignalName}");
            }
        }
    }
}
