/*
 * Models a block that delays only the falling edge. Its single TimeOff setting is 20 ms by default
 * and is limited by attributes to 1 ms through 10 s. It feeds both ReactionTime and the emitted
 * delay(...) line, where t_on is fixed at 0.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("1d8233d9-0e18-4cd9-b5e9-ba853a45465f", typeof(Protos.GarviZa.DelayOFF_DTO))]
public class DelayOff : LogicBlock
{
    [return: NotNull]
    public InputConnector Input => _input ?? throw new InvalidOperationException();
    private readonly InputConnector _input;
    [return: NotNull]
    public OutputConnector Output => _output ?? throw new InvalidOperationException();
    private readonly OutputConnector _output;

    private Util.TypedTimeSpan _timeOff = Util.TypedTimeSpan.FromMilliseconds(20);
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(1, TimeDisplayUnit.Milliseconds)]
    public Util.TypedTimeSpan TimeOff
    {
        get => _timeOff;
        set
        {
            if (_timeOff == value) return;
            _timeOff = value;
            // Both names are notified because ReactionTime is derived from TimeOff on every read.
            OnPropertyChanged(nameof(ReactionTime));
            OnPropertyChanged(nameof(TimeOff));
        }
    }

    public override int ReactionTime => TimeOff.RoundedMillis;

    public DelayOff()
    {
        _input = AddInput("input", 0, NoConnectionValidation.Error);
        _output = AddOutput("output", 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null) { throw new ArgumentNullException(nameof(doc)); }
        if (node == null) { throw new ArgumentNullException(nameof(node)); }
        // For example, a TimeOff of 20 ms yields 't_on=0, t_off=20' after the input signal name.
        node.Logic.Add($"var.{SignalName} = delay(input={Input.SignalName}) | t_on=0, t_off={TimeOff.RoundedMillis}");
    }
}
