/*
 * Configurable square-wave generator. GenerateSl3 writes one sqrwave line with the high and low
 * times in rounded milliseconds. An optional enable input supplies the control argument, and while
 * that input is disabled the control argument is the constant 1.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("7113959e-9f6f-439b-a670-b80b392a8256", typeof(SquareWave_DTO))]
public class SquareWave : LogicBlock
{
    [InspectorOrder(1)]
    public TypedTimeSpan TimeHigh
    {
        get => _timeHigh;
        set
        {
            if (_timeHigh == value)
                return;
            _timeHigh = value;
            OnPropertyChanged(nameof(TimeHigh));
        }
    }

    private TypedTimeSpan _timeHigh = TypedTimeSpan.FromMilliseconds(500);

    [InspectorOrder(2)]
    public TypedTimeSpan TimeLow
    {
        get => _timeLow;
        set
        {
            if (_timeLow == value)
                return;
            _timeLow = value;
            OnPropertyChanged(nameof(TimeLow));
        }
    }

    private TypedTimeSpan _timeLow = TypedTimeSpan.FromMilliseconds(500);

    /// <summary>
    /// Setting this enables or disables the enable input connector.
    /// </summary>
    public bool EnableInput
    {
        get => _enableInput;
        set
        {
            if (_enableInput == value)
                return;
            _enableInput = value;
            OnEnableInputChanged();
            OnPropertyChanged(nameof(EnableInput));
        }
    }

    /// <summary>
    /// Starts false, which matches the constructor disabling the enable input.
    /// </summary>
    private bool _enableInput;

    public bool StartHigh
    {
        get => _startHigh;
        set
        {
            if (_startHigh == value)
                return;
            _startHigh = value;
            OnPropertyChanged(nameof(StartHigh));
        }
    }

    private bool _startHigh = true;

    private void OnEnableInputChanged()
    {
        SetConnectorEnabled(Input, EnableInput);
    }

    private readonly InputConnector _inputConnector;
    private readonly OutputConnector _outputConnector;

    public InputConnector Input => _inputConnector;
    public OutputConnector Output => _outputConnector;

    public SquareWave()
    {
        // The enable input is created and then disabled, so a new block emits ctrl=1 until
        // EnableInput is set.
        _inputConnector = AddInput("enable", 0, NoConnectionValidation.Error, Safeness.Safe);
        SetConnectorEnabled(Input, false);
        _outputConnector = AddOutput("output", 0, NoConnectionValidation.Warning, Safeness.Safe);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        // RoundedMillis gives whole milliseconds, so the defaults produce t_on=500 and t_off=500.
        int t_on = TimeHigh.RoundedMillis, t_off = TimeLow.RoundedMillis;
        var ctrl = Input.IsEnabled ? Input.SignalName : "1";
        // start_val is t_off when StartHigh is set and 0 otherwise. With the defaults and no
        // enable input, the line reads var.<name> = sqrwave(ctrl=1) | t_on=500, t_off=500,
        // start_val=500.
        node.Logic.Add($"var.{SignalName} = sqrwave(ctrl={ctrl}) | t_on={t_on}, t_off={t_off}, start_val={(StartHigh ? (object)t_off : "0")}");
    }
}
