/*
 * Models a feedback-monitoring block with three inputs (control, feedback, inverted error clear)
 * and two outputs (the control output and a feedback error). The constructor fixes connector
 * indices and sub-signal names. GenerateSl3 emits one feedback(...) line that wires all three
 * input signals and passes FeedbackMonitoringTime as its parameter.
 */
using GarviZa.Data.Properties;
using System.Diagnostics.CodeAnalysis;
using System;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("357df5a3-2860-456a-8a44-5b1f0936f20a", typeof(Protos.GarviZa.Feedback_DTO))]
public class Feedback : LogicBlock
{
    [return: NotNull]
    public InputConnector Input => _input ?? throw new InvalidOperationException();
    private readonly InputConnector _input;
    [return: NotNull]
    public InputConnector FeedbackInput => _feedbackInput ?? throw new InvalidOperationException();
    private readonly InputConnector _feedbackInput;
    [return: NotNull]
    public InputConnector ErrorClearInvertedInput => _errorClearInvertedInput ?? throw new InvalidOperationException();
    private readonly InputConnector _errorClearInvertedInput;
    [return: NotNull]
    public OutputConnector Output => _output ?? throw new InvalidOperationException();
    private readonly OutputConnector _output;
    [return: NotNull]
    public OutputConnector ErrorOutput => _errorOutput ?? throw new InvalidOperationException();
    private readonly OutputConnector _errorOutput;

    /// <summary>
    /// Defaults to 2000 ms. The AutoMapper SourceMember attribute maps this property from the DTO
    /// member FbkFallTime instead of a member with the same name.
    /// </summary>
    private Util.TypedTimeSpan _feedbackMonitoringTime = Util.TypedTimeSpan.FromMilliseconds(2000);
    [AutoMapper.Configuration.Annotations.SourceMember(nameof(Protos.GarviZa.Feedback_DTO.FbkFallTime))]
    public Util.TypedTimeSpan FeedbackMonitoringTime
    {
        get => _feedbackMonitoringTime;
        set
        {
            if (_feedbackMonitoringTime == value) return;
            _feedbackMonitoringTime = value;
            OnPropertyChanged(nameof(FeedbackMonitoringTime));
        }
    }

    public Feedback()
    {
        // All three inputs use NoConnectionValidation.Error, so leaving any one of them unwired is
        // an error. Indices 0 to 2 set their order.
        _input = AddInput("ctrl", 0, NoConnectionValidation.Error);
        _feedbackInput = AddInput("fbk", 1, NoConnectionValidation.Error);
        _errorClearInvertedInput = AddInput("err_clr_inv", 2, NoConnectionValidation.Error);
        _output = AddOutput("ctrl", 0, NoConnectionValidation.Warning);
        Output.SubSignalNameV06 = "run";
        // Only the error output is created with Safeness.Unsafe.
        _errorOutput = AddOutput("fbk_error", 1, NoConnectionValidation.Warning, Safeness.Unsafe);
        // SubSignalName and SubSignalNameV06 are separate names: the error output is err under one
        // and error under the other. The control output sets only the V06 name, run.
        ErrorOutput.SubSignalName = "err";
        ErrorOutput.SubSignalNameV06 = "error";
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null) { throw new ArgumentNullException(nameof(doc)); }
        if (node == null) { throw new ArgumentNullException(nameof(node)); }
        node.Logic.Add($"var.{SignalName} = feedback(ctrl={Input.SignalName}, fbk={FeedbackInput.SignalName}, err_clr_inv={ErrorClearInvertedInput.SignalName}) | fbk_monitoring_time={FeedbackMonitoringTime.TotalMilliseconds}");
    }
}
