/*
 * Models a block that delays only the rising edge, emitting a delay(...) line with t_on taken from
 * TimeOn and t_off fixed at 0. TimeOn is 20 ms by default and is limited by attributes to 1 ms
 * through 10 s. A nested Validator checks the configured time against the block's safety flag.
 */
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using GarviZa.Data.Validation;
using System;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("4c1efa10-fedc-418b-8ccb-11c11db80b6d", typeof(Protos.GarviZa.DelayON_DTO))]
public class DelayON : LogicBlock
{
    [return: NotNull]
    public InputConnector Input => _input ?? throw new InvalidOperationException();
    private readonly InputConnector _input;
    [return: NotNull]
    public OutputConnector Output => _output ?? throw new InvalidOperationException();
    private readonly OutputConnector _output;

    private Util.TypedTimeSpan _timeOn = Util.TypedTimeSpan.FromMilliseconds(20);
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(1, TimeDisplayUnit.Milliseconds)]
    public Util.TypedTimeSpan TimeOn
    {
        get => _timeOn;
        set
        {
            if (_timeOn == value) return;
            _timeOn = value;
            OnPropertyChanged(nameof(TimeOn));
        }
    }

    public DelayON()
    {
        _input = AddInput("input", 0, NoConnectionValidation.Error);
        _output = AddOutput("output", 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null) { throw new ArgumentNullException(nameof(doc)); }
        if (node == null) { throw new ArgumentNullException(nameof(node)); }
        node.Logic.Add($"var.{SignalName} = delay(input={Input.SignalName}) | t_on={TimeOn.RoundedMillis}, t_off=0");
    }

    /// <summary>
    /// Flags safe blocks whose switch-on delay rounds to under 2 ms; with the 1 ms minimum on
    /// TimeOn, a 1 ms setting warns and a 2 ms setting does not. Blocks that are not safe never
    /// warn here.
    /// </summary>
    public class Validator : BlockValidationRule<DelayON>
    {
        public override IEnumerable<ErrorItem> ValidateOverride(DelayON block)
        {
            // The method is an iterator, so this null check runs when the result is first
            // enumerated, not when ValidateOverride is called.
            if (block == null) { throw new ArgumentNullException(nameof(block)); }
            if (block.IsSafe && block.TimeOn.RoundedMillis < 2)
                yield return new ErrorItem(this, ValidationErrorSeverity.Warning, Resources.Validation_DelayOnSwitchOnDelay, block);
        }
    }
}
