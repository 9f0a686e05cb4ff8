/*
 * Abstract output block that drives all of its pins from one control input. Optional feedback
 * supervision, error clearing and error outputs can be switched on. SL3 generation builds a chain
 * of logic lines. It first inverts the error-clear input, then passes control through a feedback
 * monitor. It then ORs every pin's error into one error signal, and with several pins it gates
 * control by that error. Each pin is generated from the resulting control signal. The enable
 * properties only read the connectors' enabled state, so a connector's state and its property
 * always agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Protos.GarviZa;
using GarviZa.Data.Properties;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("ddbee3f7-14db-4f23-8528-4a2e567f80bd", typeof(SynchronizedOutput_DTO))]
    public abstract class SynchronizedOutput : OutputBlock
    {
        readonly InputConnector ctrlInputConnector;
        readonly InputConnector errClrInputConnector;
        readonly InputConnector fbkInputConnector;

        [NotNull] public InputConnector ControlInput => ctrlInputConnector ?? throw new InvalidOperationException();
        [NotNull] public InputConnector ErrorClearInput => errClrInputConnector ?? throw new InvalidOperationException();
        [NotNull] public InputConnector FeedbackInput => fbkInputConnector ?? throw new InvalidOperationException();

        readonly OutputConnector extErrorOutputConnector;
        readonly OutputConnector errorOutputConnector;

        [NotNull] public OutputConnector ExternalErrorOutput => extErrorOutputConnector ?? throw new InvalidOperationException();
        [NotNull] public OutputConnector ErrorOutput => errorOutputConnector ?? throw new InvalidOperationException();

        [NotNull] public override IEnumerable<InputConnector> OnConnectors => new[] { ControlInput } ?? throw new InvalidOperationException();

        /// <summary>
        /// Defaults to 2000 ms; the inspector limits it to 0 to 60000 ms.
        /// </summary>
        TypedTimeSpan fbkMonitoringTime = TypedTimeSpan.FromMilliseconds(2000);
        [InspectorOrder(1)] public virtual bool EnableErrorOutput => ErrorOutput.IsEnabled;
        [InspectorOrder(2)] public virtual bool EnableErrorClearInput => ErrorClearInput.IsEnabled;
        [InspectorOrder(3)] public virtual bool EnableFeedbackInput => FeedbackInput.IsEnabled;
        [InspectorOrder(4), InspectorShowIf(nameof(EnableFeedbackInput)), MinTypedTimeSpanValue(0, TimeDisplayUnit.Milliseconds), MaxTypedTimeSpanValue(60_000, TimeDisplayUnit.Milliseconds)]
        [AutoMapper.Configuration.Annotations.SourceMember(nameof(SynchronizedOutput_DTO.FbkFallTime))]
        public virtual TypedTimeSpan FeedbackMonitoringTime
        {
            get { return fbkMonitoringTime; }
            set
            {
                // Change notification fires only on a real change.
                if (fbkMonitoringTime == value) return;
                fbkMonitoringTime = value;
                OnPropertyChanged(nameof(FeedbackMonitoringTime));
            }
        }

        protected SynchronizedOutput()
        {
            ctrlInputConnector = AddInput("ctrl", 0,
                defaultSafeness: Safeness.Safe);
            fbkInputConnector = AddInput("fbk", 2,
                defaultSafeness: Safeness.Safe);
            errClrInputConnector = AddInput("err_clr", 1);

            FeedbackInput.DisplayName = Resources.FBK;
            errorOutputConnector = AddOutput("err", 0,
                NoConnectionValidation.Warning, Safeness.Unsafe);
            ErrorOutput.SubSignalName = "error";

            // Only the control input starts enabled; error clear, feedback, error and external
            // error connectors are off until switched on.
            SetConnectorEnabled(ErrorClearInput, false);
            SetConnectorEnabled(FeedbackInput, false);
            SetConnectorEnabled(ErrorOutput, false);

            extErrorOutputConnector = AddOutput("ext_err", 2, NoConnectionValidation.None, Safeness.Unsafe);
            SetConnectorEnabled(ExternalErrorOutput, false);
        }

        public override void UpdateOutputSignalNamesV06()
        {
            base.UpdateOutputSignalNamesV06();
            ErrorOutput.SignalName += "_error";
            ExternalErrorOutput.SignalName += "_ext_error";
        }

        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();
            ExternalErrorOutput.SignalName += "_ext_error";
            // Replaces the name outright, so with SignalName "out1" the error output becomes
            // "var.out1_errors_ored"; the gate line below writes to this name.
            ErrorOutput.SignalName = $"var.{SignalName}_errors_ored";
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            var theCtrl = ControlInput.SignalName;
            // Without an error-clear input, "0" is passed to the feedback monitor and to each
            // pin's reset copy.
            string errorClearSignal = "0";
            bool hasErrClrInput = EnableErrorClearInput;
            if (hasErrClrInput)
            {
                errorClearSignal = $"var.{SignalName}_err_clr_inv";
                node.Logic.Add($"{errorClearSignal} = negate(i={ErrorClearInput.SignalName})");
            }

            if (EnableFeedbackInput)
            {
                // From here on, pins and the error gate use the feedback monitor's output instead
                // of the raw control input.
                theCtrl = $"var.{SignalName}_fbk";
                node.Logic.Add($"{theCtrl} = feedback(ctrl={ControlInput.SignalName}, fbk={FeedbackInput.SignalName}, err_clr_inv={errorClearSignal}) | fbk_monitoring_time={FeedbackMonitoringTime.TotalMilliseconds}");
            }

            // Pins without an error signal are skipped.
            var errorSignals = PinCollection
                .Select(p => p.SignalNameError)
                .Where(s => s != null)
                .ToList();

            //if we have feedback and no output has any error output, we can still resolve the error
            if (EnableFeedbackInput)
            {
                // With feedback, the monitor's own error joins the OR even if no pin reports one.
                errorSignals.Add($"var.{SignalName}_fbk.err");
            }
            // An empty OR is replaced by a constant "0", so the gate always has at least one
            // input.
            if (!errorSignals.Any())
                errorSignals = ["0"];

            // Example: two pins with errors e1 and e2 plus feedback give "gate(i=e1, i=e2,
            // i=var.out1_fbk.err) | type=or".
            node.Logic.Add($"{ErrorOutput.SignalName} = gate({string.Join(", ", errorSignals.Select(e => "i=" + e))}) | type=or");

            // With more than one pin, control is ANDed with the safe negated error, so an error on
            // any pin switches every pin off together.
            if (PinCollection.Count() > 1)
            {
                //control state should be off if there is a safe error output
                var secureErrorsNotReduced = $"var.{SignalName}_errors_nored_negated";
                node.Logic.Add($"{secureErrorsNotReduced} = negate(i={ErrorOutput.SignalName})");
                var secureErrorsAsOr = $"var.{SignalName}_errors_safe";
                node.Logic.Add($"{secureErrorsAsOr} = make_safe(i={secureErrorsNotReduced})");
                var secureControlOutputs = $"var.{SignalName}_control_outputs";
                node.Logic.Add($"{secureControlOutputs} = gate(i={theCtrl}, i={secureErrorsAsOr}) | type=and");
                theCtrl = secureControlOutputs;
            }

            foreach (var pin in PinCollection)
            {
                // Every pin gets the same final control signal, whichever branches above applied.
                pin.GenerateSl3(doc, node, ControlInput.IsSafe, theCtrl);
                if(pin.InvResetExtErrorControlSignal != null)
                    node.Copies.Add(pin.InvResetExtErrorControlSignal + " = " + errorClearSignal);
            }
        }
    }
}
