/*
 * Block that feeds up to 32 unsafe inputs into one serial_encoder line and exposes unsafe data,
 * clock and optional chip-select outputs. All 32 inputs are created once, and NumInputs only
 * enables the first NumInputs of them. The nested validator checks the two timing properties,
 * which GenerateSl3 writes as millisecond parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Exceptions;
using GarviZa.Data.Validation;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("e39e4e9a-78cf-4f87-aa00-59ebfaaa82ba", typeof(SerialEncoder_DTO))]
public class SerialEncoder : UnsafeLogicBlock
{
    private readonly OutputConnector _chipSelect;
    private readonly OutputConnector _data;
    private readonly OutputConnector _clock;
    public OutputConnector ChipSelect => _chipSelect;
    public OutputConnector Data => _data;
    public OutputConnector Clock => _clock;

    /// <summary>
    /// The inspector limits the count to 3..32. The setter enables inputs 1..NumInputs and disables
    /// the rest, so 4 leaves inputs 1-4 active.
    /// </summary>
    [InspectorListRangeEditor(3, 32)]
    public int NumInputs
    {
        get => _numInputs;
        set
        {
            if (_numInputs == value)
                return;
            _numInputs = value;
            OnNumInputsChanged();
            OnPropertyChanged(nameof(NumInputs));
        }
    }

    private int _numInputs;

    private void OnNumInputsChanged()
    {
        SetNumConnectorsEnabled(NumInputs);
    }

    public TimeSpan IntercharacterDuration
    {
        get => _interchatacterDuration;
        set
        {
            if (TimeSpan.Equals(_interchatacterDuration, value))
                return;
            _interchatacterDuration = value;
            OnPropertyChanged(nameof(IntercharacterDuration));
        }
    }

    private TimeSpan _interchatacterDuration = TimeSpan.FromMilliseconds(10);

    public TimeSpan HalfBitDuration
    {
        get => _halfBitDuration;
        set
        {
            if (TimeSpan.Equals(_halfBitDuration, value))
                return;
            _halfBitDuration = value;
            OnPropertyChanged(nameof(HalfBitDuration));
        }
    }

    private TimeSpan _halfBitDuration = TimeSpan.FromMilliseconds(3);

    /// <summary>
    /// Hidden from the inspector. Toggling it enables or disables the cs output, which the
    /// constructor starts disabled.
    /// </summary>
    [InspectorIgnore]
    public bool EnableChipSelect
    {
        get => _enableChipSelect;
        set
        {
            if (_enableChipSelect == value)
                return;
            _enableChipSelect = value;
            OnEnableChipSelectChanged();
            OnPropertyChanged(nameof(EnableChipSelect));
        }
    }

    private bool _enableChipSelect;

    private void OnEnableChipSelectChanged()
    {
        SetConnectorEnabled(ChipSelect, EnableChipSelect);
    }

    public SerialEncoder()
    {
        // Outputs use fixed IDs 0-2. Data and clock get sub-signal names, and clock is named clk
        // in V06 naming.
        _data = AddOutput("data", 0, NoConnectionValidation.Error, Safeness.Unsafe);
        _data.SubSignalName = "data";
        _data.SubSignalNameV06 = "data";
        _clock = AddOutput("clock", 1, NoConnectionValidation.Error, Safeness.Unsafe);
        _clock.SubSignalName = "clock";
        _clock.SubSignalNameV06 = "clk";
        _chipSelect = AddOutput("cs", 2, NoConnectionValidation.Error, Safeness.Unsafe);
        SetConnectorEnabled(ChipSelect, false);
        // All 32 inputs must exist before NumInputs is set, because the setter looks each one up
        // via GetInput.
        InitConnectors();
        // The field starts at 0, so this assignment passes the equality check and enables inputs
        // 1-4.
        NumInputs = 4;
    }

    private void InitConnectors()
    {
        for (int i = 1; i <= 32; i++)
            AddInput(i.ToString(), i, NoConnectionValidation.None, Safeness.Unsafe);
    }

    private void SetNumConnectorsEnabled(int enabled)
    {
        for (int i = 1; i <= 32; i++)
            SetConnectorEnabled(GetInput(i), i <= enabled);
    }

    public class SerialEncoderValidator : BlockValidationRule<SerialEncoder>
    {
        public override IEnumerable<ErrorItem> ValidateOverride(SerialEncoder block)
        {
            // With the defaults of 10 ms and 3 ms, 10 >= 6 passes. A 5 ms interval with 3 ms half
            // bits yields an error.
            if (block.IntercharacterDuration.TotalMilliseconds < block.HalfBitDuration.TotalMilliseconds * 2) // 2 halfbits are one full bit
                yield return new ErrorItem(this, ValidationErrorSeverity.Error,
                    "Interchar duration must be greater than 2 * HalfBitDuration", block);
        }
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        // Each enabled input becomes i=<signal>, or i=0 when it is unconnected. Four inputs with
        // the second unconnected give i=a,i=0,i=c,i=d.
        string signalnames = string.Join(",", EnabledInputs.Select(connector => "i=" + (connector.HasConnection ? connector.SignalName : "0")));
        // Durations are written as total milliseconds, so the defaults emit half_bit_time_ms=3,
        // delay_between_ms=10.
        node.Logic.Add($"var.{SignalName} = serial_encoder({signalnames}) | half_bit_time_ms={HalfBitDuration.TotalMilliseconds}, delay_between_ms={IntercharacterDuration.TotalMilliseconds}");
    }
}
