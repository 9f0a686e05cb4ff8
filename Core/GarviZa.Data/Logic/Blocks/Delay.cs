/*
 * Models a logic block with one input and one output that delays both switching edges. DelayOn and
 * DelayOff are stored as separate settings, and each setter raises change notifications.
 * GenerateSl3 writes a single delay(...) line into the node's logic that carries both times. The
 * block's reported reaction time comes from the off delay only.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using ELROLIA.Common.Firmware.Sl3;
using GarviZa.Data.Validation;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("65e7d446-e938-4cb4-86c3-b956dc5464b1", typeof(Protos.GarviZa.DelayBlock_DTO))]
public class Delay : LogicBlock
{
    [return: NotNull]
    public InputConnector Input => _input ?? throw new InvalidOperationException();
    private readonly InputConnector _input;
    [return: NotNull]
    public OutputConnector Output => _output ?? throw new InvalidOperationException();
    private readonly OutputConnector _output;

    /// <summary>
    /// Unlike the single-edge delay blocks, these times have no initial value and no range
    /// attributes.
    /// </summary>
    private Util.TypedTimeSpan _delayOn;
    public Util.TypedTimeSpan DelayOn
    {
        get => _delayOn;
        set
        {
            if (_delayOn == value) return;
            _delayOn = value;
            OnPropertyChanged(nameof(DelayOn));
        }
    }

    private Util.TypedTimeSpan _delayOff;
    public Util.TypedTimeSpan DelayOff
    {
        get => _delayOff;
        set
        {
            if (_delayOff == value) return;
            _delayOff = value;
            // ReactionTime is computed from DelayOff on every read, so it is notified along with
            // it; the DelayOn setter has no such dependency.
            OnPropertyChanged(nameof(ReactionTime));
            OnPropertyChanged(nameof(DelayOff));
        }
    }

    public override int ReactionTime => DelayOff.RoundedMillis;

    public Delay()
    {
        _input = AddInput("input", 0, NoConnectionValidation.Error);
        _output = AddOutput("output", 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null) { throw new ArgumentNullException(nameof(doc)); }
        if (node == null) { throw new ArgumentNullException(nameof(node)); }
        // Times are written from TotalMilliseconds rather than RoundedMillis, which the other
        // delay blocks use.
        node.Logic.Add($"var.{SignalName} = delay(input={Input.SignalName}) | t_on={DelayOn.TotalMilliseconds}, t_off={DelayOff.TotalMilliseconds}");
    }
}
