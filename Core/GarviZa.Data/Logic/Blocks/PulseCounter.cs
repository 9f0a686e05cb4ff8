/*
 * Holds the connectors and settings of a pulse-counting block: a counting input, an optional reset
 * input and one output whose sub-signal name is run. NumPulses defaults to 10 and has a minimum of
 * 2.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using ELROLIA.Common.Firmware.Sl3;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("0c1b4a8a-1d64-486a-ac5d-4f4b40bfa6f7", typeof(Protos.GarviZa.PulseCounter_DTO))]
public class PulseCounter : LogicBlock
{
    [return: NotNull]
    public OutputConnector Output => _output ?? throw new InvalidOperationException();
    private readonly OutputConnector _output;
    [return: NotNull]
    public InputConnector Input => _input ?? throw new InvalidOperationException();
    private readonly InputConnector _input;
    [return: NotNull]
    public InputConnector Reset => _reset ?? throw new InvalidOperationException();
    private readonly InputConnector _reset;

    private int _numPulses = 10;
    [MinValue(2)]
    public int NumPulses
    {
        get => _numPulses;
        set
        {
            if (_numPulses == value) return;
            _numPulses = value;
            OnPropertyChanged(nameof(NumPulses));
        }
    }

    /// <summary>
    /// The enabled state lives on the Reset connector itself, not in a field. The setter returns
    /// early when the state is unchanged, so a no-op raises no change notification.
    /// </summary>
    public bool EnableResetInput
    {
        get => Reset.IsEnabled;
        set
        {
            if (EnableResetInput == value) return;
            SetConnectorEnabled(Reset, value);
            OnPropertyChanged(nameof(EnableResetInput));
        }
    }

    public PulseCounter()
    {
        _input = AddInput("input", 0, NoConnectionValidation.Error);
        // The reset input is always created here; EnableResetInput switches it on or off
        // afterwards through SetConnectorEnabled.
        _reset = AddInput("reset", 1, NoConnectionValidation.Error);
        _output = AddOutput("output", 0, NoConnectionValidation.Warning);
        Output.SubSignalName = "run";
    }
}
