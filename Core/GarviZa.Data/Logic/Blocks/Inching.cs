/*
 * Models a block that emits a flank_to_pulse(...) line, which bounds the pulse length and enforces
 * a minimum zero time between pulses. Both times are 100 ms by default and are limited by
 * attributes to 1 ms through 10 s. A nested Analyzer checks the pulse length against the block's
 * safety flag.
 */
using System.Collections.Generic;
using System.Collections;
using GarviZa.Data.Properties;
using System.Diagnostics.CodeAnalysis;
using GarviZa.Data.Validation;
using System;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("36fee3c7-743b-4f55-826f-06608b68f189", typeof(Protos.GarviZa.Inching_DTO))]
public class Inching : LogicBlock
{
    [return: NotNull]
    public InputConnector Input => _input ?? throw new InvalidOperationException();
    private readonly InputConnector _input;
    [return: NotNull]
    public OutputConnector Output => _output ?? throw new InvalidOperationException();
    private readonly OutputConnector _output;

    /// <summary>
    /// Emitted as t_pulse after RoundedMillis rounds it to whole milliseconds.
    /// </summary>
    private Util.TypedTimeSpan _maxPulseLength = Util.TypedTimeSpan.FromMilliseconds(100);
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(1, TimeDisplayUnit.Milliseconds)]
    public Util.TypedTimeSpan MaxPulseLength
    {
        get => _maxPulseLength;
        set
        {
            if (_maxPulseLength == value) return;
            _maxPulseLength = value;
            OnPropertyChanged(nameof(MaxPulseLength));
        }
    }

    /// <summary>
    /// Emitted as min_zero_time. The Analyzer below checks only MaxPulseLength, not this value.
    /// </summary>
    private Util.TypedTimeSpan _minZeroTime = Util.TypedTimeSpan.FromMilliseconds(100);
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(1, TimeDisplayUnit.Milliseconds)]
    public Util.TypedTimeSpan MinZeroTime
    {
        get => _minZeroTime;
        set
        {
            if (_minZeroTime == value) return;
            _minZeroTime = value;
            OnPropertyChanged(nameof(MinZeroTime));
        }
    }

    public Inching()
    {
        _input = AddInput("input", 0, NoConnectionValidation.Error);
        _output = AddOutput("output", 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null) { throw new ArgumentNullException(nameof(doc)); }
        if (node == null) { throw new ArgumentNullException(nameof(node)); }
        // With both defaults this emits 't_pulse=100, min_zero_time=100' after the input signal
        // name.
        node.Logic.Add($"var.{SignalName} = flank_to_pulse(input={Input.SignalName}) | t_pulse={MaxPulseLength.RoundedMillis}, min_zero_time={MinZeroTime.RoundedMillis}");
    }

    /// <summary>
    /// Warns only for safe blocks whose pulse length rounds below 5 ms. For example, 4 ms warns and
    /// 5 ms does not, while an unsafe block never warns here.
    /// </summary>
    public class Analyzer : BlockValidationRule<Inching>
    {
        public override IEnumerable<ErrorItem> ValidateOverride(Inching block)
        {
            // Because ValidateOverride is an iterator, this throws on first enumeration rather
            // than at the call.
            if (block == null) { throw new ArgumentNullException(nameof(block)); }
            if (block.MaxPulseLength.RoundedMillis < 5 && block.IsSafe)
                yield return new ErrorItem(this, ValidationErrorSeverity.Warning, Resources.Validation_PulseShortWarning, block);
        }
    }
}
