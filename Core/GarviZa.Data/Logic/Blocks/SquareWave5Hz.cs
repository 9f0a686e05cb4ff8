/*
 * Fixed 5 Hz square-wave block with an unsafe output and an optional unsafe enable input. It
 * defines only connectors and has no parameters.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("d9695469-46f9-4ca4-aa44-8012f64cce81", typeof(SquareWave5Hz_DTO))]
public class SquareWave5Hz : UnsafeLogicBlock
{
    private readonly InputConnector _inputConnector;
    private readonly OutputConnector _outputConnector;
    public InputConnector Input => _inputConnector;
    public OutputConnector Output => _outputConnector;

    /// <summary>
    /// There is no backing field; the value is the enable connector's own IsEnabled state.
    /// </summary>
    public bool EnableInput
    {
        get => Input.IsEnabled;
        set
        {
            if (EnableInput == value)
                return;
            SetConnectorEnabled(Input, value);
            OnPropertyChanged(nameof(EnableInput));
        }
    }

    public SquareWave5Hz()
    {
        _inputConnector = AddInput("enable", 0, NoConnectionValidation.Error, Safeness.Unsafe);
        _outputConnector = AddOutput("output", 0, NoConnectionValidation.Warning, Safeness.Unsafe);
        // Goes through the setter so that the enable input starts disabled.
        EnableInput = false;
    }
}
