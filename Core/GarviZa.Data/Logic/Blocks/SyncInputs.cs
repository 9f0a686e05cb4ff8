/*
 * Describes a block that combines between 2 and 16 inputs into an on output, plus an error output
 * whose default safeness is unsafe. Sixteen inputs are created up front, and NumInputs enables the
 * first N of them. Four time settings and a startup test flag are edited in the inspector.
 * GenerateSl3 turns the enabled inputs' signal names and those settings, in whole milliseconds,
 * into one sync_inputs logic line.
 */
using System.Linq;
using MsgPack.Serialization;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("b8138c32-d126-4a2f-b453-4a2b3539f7ac", typeof (SyncInputs_DTO))]
public class SyncInputs : LogicBlock
{
    /// <summary>
    /// All four times default to zero milliseconds, which GenerateSl3 writes as 0.
    /// </summary>
    private TypedTimeSpan filterOn = TypedTimeSpan.ZeroMilliseconds;
    private TypedTimeSpan filterOff = TypedTimeSpan.ZeroMilliseconds;
    private TypedTimeSpan simultaneity = TypedTimeSpan.ZeroMilliseconds;
    private TypedTimeSpan requireAllZero = TypedTimeSpan.ZeroMilliseconds;

    /// <summary>
    /// The inspector limits this value to between 0 ms and 10 s, and FilterOff and Simultaneity
    /// carry the same bounds.
    /// </summary>
    [InspectorTimeSpanUnits(TimeDisplayUnit.Milliseconds)]
    [InspectorOrder(2)]
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(0, TimeDisplayUnit.Milliseconds)]
    public virtual TypedTimeSpan FilterOn
    {
        get => filterOn;
        set
        {
            if (filterOn != value)
            {
                filterOn = value;
                OnPropertyChanged(nameof(FilterOn));
            }
        }
    }

    [InspectorTimeSpanUnits(TimeDisplayUnit.Milliseconds)]
    [InspectorOrder(3)]
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(0, TimeDisplayUnit.Milliseconds)]
    public virtual TypedTimeSpan FilterOff
    {
        get => filterOff;
        set
        {
            if (filterOff != value)
            {
                filterOff = value;
                OnPropertyChanged(nameof(FilterOff));
            }
        }
    }

    [InspectorTimeSpanUnits(TimeDisplayUnit.Milliseconds, TimeDisplayUnit.Seconds)]
    [InspectorOrder(4)]
    [MaxTypedTimeSpanValue(10, TimeDisplayUnit.Seconds)]
    [MinTypedTimeSpanValue(0, TimeDisplayUnit.Milliseconds)]
    public virtual TypedTimeSpan Simultaneity
    {
        get => simultaneity;
        set
        {
            if (simultaneity != value)
            {
                simultaneity = value;
                OnPropertyChanged(nameof(Simultaneity));
            }
        }
    }
        
    /// <summary>
    /// Unlike the three times above, this one carries no minimum or maximum attribute.
    /// </summary>
    [InspectorTimeSpanUnits(TimeDisplayUnit.Milliseconds, TimeDisplayUnit.Seconds)]
    [InspectorOrder(5)]
    public virtual TypedTimeSpan RequireAllZero
    {
        get => requireAllZero;
        set 
        {
            if (requireAllZero != value)
            {
                requireAllZero = value;
                OnPropertyChanged(nameof(RequireAllZero));
            }
        }
    }

    private bool startupTest;

    [InspectorOrder(6)]
    public bool StartupTest
    {
        get => startupTest;
        set
        {
            if (startupTest != value)
            {
                startupTest = value;
                OnPropertyChanged(nameof(StartupTest));
            }
        }
    }

    private int numInputs;

    [InspectorListRangeEditor(2, 16)]
    [InspectorOrder(7)]
    public int NumInputs
    {
        get => numInputs;
        set
        {
            if (numInputs != value)
            {
                numInputs = value;
                OnNumInputsChanged();
                OnPropertyChanged(nameof(NumInputs));
            }
        }
    }

    public OutputConnector ON => on!;

    public OutputConnector Error => error!;

    public bool EnableErrorOutput
    {
        get => enableErrorOutput;
        set
        {
            if (enableErrorOutput != value)
            {
                enableErrorOutput = value;
                OnPropertyChanged(nameof(EnableErrorOutput));
            }
        }
    }

    private readonly OutputConnector? on;
    private readonly OutputConnector? error;
    private bool enableErrorOutput;

    public SyncInputs()
    {
        on = AddOutput(new OutputConnector(this, "on", 0));
        // The error output defaults to unsafe, while the on output keeps its default safeness.
        error = AddOutput(new OutputConnector(this, "error", 1) {DefaultSafeness = Safeness.Unsafe});
        // Error dereferences the field that was just set, so this must come after the AddOutput
        // call.
        Error.SubSignalName = "error";
        Error.SubSignalNameV06 = "error";

        for (var i = 0; i < 16; i++)
        {
            // Input IDs run from 0 to 15 and display names from 1 to 16, and an unconnected input
            // is reported as an error, not a warning.
            AddInput($"{i + 1}", i, NoConnectionValidation.Error);
        }

        // This must come after the inputs are created, because OnNumInputsChanged calls GetInput
        // for every index from 0 to 15. The field starts at 0, so setting 2 enables inputs 0 and 1
        // and disables the rest.
        NumInputs = 2;
    }

    private void OnNumInputsChanged()
    {
        for (var i = 0; i < 16; i++)
        {
            var enabled = i < NumInputs;
            SetConnectorEnabled(GetInput(i), enabled);
        }
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        // Each enabled input becomes i=signal, joined by commas with no spaces, so two inputs give
        // i=a,i=b.
        var inputs = string.Join(',', EnabledInputs.Select(i => "i=" + i.SignalName));
        var rz = RequireAllZero.RoundedMillis;
        var sim = Simultaneity.RoundedMillis;
        var filterOn = FilterOn.RoundedMillis;
        var filterOff = FilterOff.RoundedMillis;
        // The bool is interpolated as its .NET text, True or False. With default settings and
        // inputs a and b, the line reads sync_inputs(i=a,i=b) | req_zero_time=0, simultaneity=0,
        // debounce_on=0, debounce_off=0, startup_test=False.
        node.Logic.Add($"var.{SignalName} = sync_inputs({inputs})" +
                       $" | req_zero_time={rz}, simultaneity={sim}" +
                       $", debounce_on={filterOn}, debounce_off={filterOff}" +
                       $", startup_test={StartupTest}");
    }
}
