/*
 * Defines a hold block with one unsafe input, fixed ok and error outputs, and pulse outputs
 * numbered 1 to 23 except 8, 9 and 10. EnabledOutputsBitField decides which pulse outputs are
 * enabled, with bit i controlling output i; the ok and error outputs are not affected. Each pulse
 * output takes its display name from resource key HOLDX_i plus its number, and has separate
 * sub-signal names for current and V06 naming.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GarviZa.Data.Properties;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("3ea562ff-f2b2-4d97-af16-20abe0a724c2", typeof(OldHoldX_DTO))]
public class OldHoldX : LogicBlock
{
    private string AllOkSignalName => SignalName + "_allok";

    private readonly InputConnector _input;

    private readonly OutputConnector _okOutput;

    private readonly OutputConnector _errorOutput;

    public InputConnector Input => _input;

    public OutputConnector OkOutput => _okOutput;

    public OutputConnector ErrorOutput => _errorOutput;

    /// <summary>
    /// Only bits 1..23, except 8..10, are read. Bit 0 and higher bits have no matching connector
    /// and are ignored.
    /// </summary>
    private int _enabledOutputsBitField;

    public int EnabledOutputsBitField
    {
        get => _enabledOutputsBitField;
        set
        {
            if (_enabledOutputsBitField == value)
                return;
            _enabledOutputsBitField = value;
            OnEnabledOutputsBitFieldChanged();
            OnPropertyChanged(nameof(EnabledOutputsBitField));
        }
    }

    private void OnEnabledOutputsBitFieldChanged()
    {
        for (int i = 1; i <= 23; i++)
        {
            const int reservedStart = 8;
            const int reservedLength = 3;
            bool isReserved = i >= reservedStart && i < reservedStart + reservedLength;
            if (isReserved)
                continue;

            // For value 6 (bits 1 and 2), outputs 1 and 2 are enabled and every other pulse output
            // is disabled.
            bool enabled = (EnabledOutputsBitField & (1 << i)) > 0;
            OutputConnector connector = GetOutput(i);
            SetConnectorEnabled(connector, enabled);
        }
    }

    /// <summary>
    /// IDs 1..23 select pulse outputs only, which excludes ok (0) and error (24).
    /// </summary>
    public IEnumerable<OutputConnector> EnabledPulseOutputs =>
        EnabledOutputs.Where(o => o.ID > 0 && o.ID < 24);

    /// <summary>
    /// The pulse outputs must be added before EnabledOutputsBitField is set, because its change
    /// handler looks each one up with GetOutput.
    /// </summary>
    public OldHoldX()
    {
        _input = AddInput("input", 0, NoConnectionValidation.Error, Safeness.Unsafe, Safeness.Unsafe);
        _okOutput = AddOutput("ok", 0, NoConnectionValidation.None, Safeness.Unsafe);
        OkOutput.SubSignalName = "ok";
        OkOutput.SubSignalNameV06 = "ok";
        _errorOutput = AddOutput("error", 24, NoConnectionValidation.None, Safeness.Unsafe);
        ErrorOutput.SubSignalName = "error";
        ErrorOutput.SubSignalNameV06 = "error";

        for (int i = 1; i <= 23; i++)
        {
            const int reservedStart = 8;
            const int reservedLength = 3;
            bool isReserved = i >= reservedStart && i < reservedStart + reservedLength;
            if (isReserved)
                continue;

            OutputConnector connector = AddOutput($"{i}", i, NoConnectionValidation.Warning, Safeness.Unsafe);
            connector.DisplayName = $"{DisplayNameForSignal(i)} ({i})";
            connector.SubSignalName = $"pulse_{i:d2}";
            // Output 5 is named pulse_05 and, under V06 naming, d04, which counts from zero.
            connector.SubSignalNameV06 = $"d{(i - 1):d2}";
        }
        
        // The value 2 sets only bit 1, so a new block shows pulse output 1. Because the field
        // starts at 0, this assignment runs the change handler.
        EnabledOutputsBitField = 2;
    }

    private string DisplayNameForSignal(int i)
    {
        string resKey = $"HOLDX_{i}";
        return Resources.ResourceManager.GetString(resKey);
    }
}
